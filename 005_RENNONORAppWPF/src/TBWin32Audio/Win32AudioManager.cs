/*
 * Exposes playback, microphone and sidetone volume and mute controls while making every native
 * TBWin32Audio call from one dedicated worker thread. Each public getter or setter packs its
 * request into a ThreadTask and hands it to RunTask. RunTask waits for the single shared Task slot
 * to be free, places the request, then polls until the worker fills in OutValue. The worker loop
 * checks the slot under LOCK_Task, runs the matching native call and stores its status and result.
 * COM is initialised on that thread from the constructor and released by Deinit, so the thread
 * must be running before any task is queued.
 */
using System.Threading;
using RENNONOR.Core;
using RENNONOR.Core.Diagnostic;
using RENNONOR.Core.Platform;

[assembly: Xamarin.Forms.Dependency(typeof(RENNONOR.App.WPF.TBWin32Audio.Win32AudioManager))]

namespace RENNONOR.App.WPF.TBWin32Audio
{
    public class Win32AudioManager : IWin32AudioManager
    {
        /// <summary>
        /// Attach sets this to true; no method in this class reads it.
        /// </summary>
        public bool IsAttached { get; set; }
        /// <summary>
        /// Stays 0 until Attach runs. Get requests copy it into the task when they are queued,
        /// while the worker's set cases read it directly when they run.
        /// </summary>
        public ushort Vid { get; set; }
        public ushort Pid { get; set; }
        /// <summary>
        /// Runs WorkerThread_Target for the object's lifetime; Deinit aborts it.
        /// </summary>
        private Thread WorkerThread { get; set; }

        // Main thread task management
        private readonly object LOCK_Task = new object();
        /// <summary>
        /// This is the one pending request shared by callers and the worker. Null means the slot is
        /// free, and a non-null OutValue means the worker has finished the request.
        /// </summary>
        private ThreadTask Task { get; set; }

        public Win32AudioManager()
        {
            this.IsAttached = false;
            this.Vid = 0;
            this.Pid = 0;

            // The worker must be started before InitializeCOM. RunTask blocks until the worker
            // sets OutValue, so with the calls in the other order the constructor would never
            // return.
            this.WorkerThread = new Thread(this.WorkerThread_Target);
            this.WorkerThread.Start();

            this.InitializeCOM();
        }

        public void Attach(ushort vid, ushort pid)
        {
            this.Vid = vid;
            this.Pid = pid;
            // Only records the values; nothing is sent to the device here.
            this.IsAttached = true;
        }

        public void Deinit()
        {
            // COM is released on the worker thread first, and RunTask waits for that to complete
            // before the thread is aborted.
            if (this.WorkerThread != null)
            {
                object dummyValue = new object();
                RunTask(ThreadTask.TaskID.DeinitCOM, 0, 0, null, ref dummyValue);
                this.WorkerThread.Abort();
            }
        }

        public float GetPlaybackVolume()
        {
            // RunTask's success flag is discarded here, so a failed read returns whatever the
            // worker left in its local float, which starts at 0.0f.
            object value = 0.0f;
            RunTask(ThreadTask.TaskID.GetPlaybackVolume, Vid, Pid, null, ref value);
            return (float)value;
        }

        public bool SetPlaybackVolume(float percentage)
        {
            // Set tasks produce no value. The dummy only fills the ref parameter and is replaced
            // by the worker's placeholder object.
            object dummyValue = new object();
            return RunTask(ThreadTask.TaskID.SetPlaybackVolume, Vid, Pid, percentage, ref dummyValue);
        }

        /// <summary>
        /// These defaults are constants and are not read from the device.
        /// </summary>
        public float GetDefaultPlaybackVolume()
        {
            return 5f;
        }

        public bool GetPlaybackMuted()
        {
            // Same pattern as the volume getter: the boxed result is cast back to bool and the
            // success flag is dropped.
            object value = false;
            RunTask(ThreadTask.TaskID.GetPlaybackMuted, Vid, Pid, null, ref value);
            return (bool)value;
        }

        public bool SetPlaybackMuted(bool muted)
        {
            object dummyValue = new object();
            return RunTask(ThreadTask.TaskID.SetPlaybackMuted, Vid, Pid, muted, ref dummyValue);
        }

        public bool GetDefaultPlaybackMuted()
        {
            return false;
        }

        public float GetMicVolume()
        {
            object value = 0.0f;
            RunTask(ThreadTask.TaskID.GetMicVolume, Vid, Pid, null, ref value);
            return (float)value;
        }

        public bool SetMicVolume(float percentage)
        {
            object dummyValue = new object();
            return RunTask(ThreadTask.TaskID.SetMicVolume, Vid, Pid, percentage, ref dummyValue);
        }

        public float GetDefultMicVolume()
        {
            return .75f;
        }

        public bool GetMicMuted()
        {
            object value = false;
            RunTask(ThreadTask.TaskID.GetMicMuted, Vid, Pid, null, ref value);
            return (bool)value;
        }

        public bool SetMicMuted(bool muted)
        {
            object dummyValue = new object();
            return RunTask(ThreadTask.TaskID.SetMicMuted, Vid, Pid, muted, ref dummyValue);
        }

        public bool GetDefaultMicMuted()
        {
            return false;
        }


        public float GetSidetoneVolume()
        {
            object value = 0.0f;
            RunTask(ThreadTask.TaskID.GetSidetoneVolume, Vid, Pid, null, ref value);
            return (float)value;
        }

        public bool SetSidetoneVolume(float percentage)
        {
            object dummyValue = new object();
            return RunTask(ThreadTask.TaskID.SetSidetoneVolume, Vid, Pid, percentage, ref dummyValue);
        }

        public float GetDefaultSidetoneVolume()
        {
            return .75f;
        }

        public bool GetSidetoneMuted()
        {
            object value = false;
            RunTask(ThreadTask.TaskID.GetSidetoneMuted, Vid, Pid, null, ref value);
            return (bool)value;
        }

        public bool SetSidetoneMuted(bool muted)
        {
            object dummyValue = new object();
            return RunTask(ThreadTask.TaskID.SetSidetoneMuted, Vid, Pid, muted, ref dummyValue);
        }

        public bool GetDefaultSidetoneMuted()
        {
            return false;
        }

        #region Thread Task Management

        private void InitializeCOM()
        {
            object dummyValue = new object();
            // InitCOM does not use the two id arguments, so zeros are passed.
            RunTask(ThreadTask.TaskID.InitCOM, 0, 0, null, ref dummyValue);

            Logger.I("TBWin32Audio COM init'd");
        }

        /// <summary>
        /// Runs a task on the audio worker thread and returns the value the task returned.
        /// </summary>
        /// <param name="id">The type of task to perform</param>
        /// <param name="inValue">The value passed into the task call</param>
        /// <param name="outValue">The return value of the task call</param>
        /// <returns>True if the task succeeded, false otherwise.</returns>
        private bool RunTask(ThreadTask.TaskID id, ushort inVid, ushort inPid,
                             object inValue, ref object outValue)
        {
            #region Wait to get exclusive use of the TaskManager

            // Block until we can get exclusive (synchronous) use of the TaskManager
            lock (this.LOCK_Task)
            {
                // Monitor.Wait releases LOCK_Task for up to 25 ms so the worker can take it.
                // Nothing pulses the lock, so the timeout makes this a poll. It holds back a
                // second caller while another request still occupies the slot.
                while (this.Task != null)
                {
                    Monitor.Wait(this.LOCK_Task, 25);
                }

            #endregion Wait to get exclusive use of the TaskManager

            #region Hand off the task to the worker thread

            // Hand off the task to the worker thread
                // The worker picks this up on its next poll.
                this.Task = new ThreadTask(id, inVid, inPid, inValue);
            }

            #endregion Hand off the task to the worker thread

            #region Wait for completion

            // Busy-wait for task completion
            while (true)
            {
                // The lock is taken on every 5 ms check so that reading OutValue does not overlap
                // the worker's writes.
                lock (this.LOCK_Task)
                {
                    if (Task.OutValue != null) // Different tasks have different OutValue types, but all have *some* OutValue
                    {
                        break;
                    }
                }

                Thread.Sleep(5);
            }

            #endregion Wait for completion

            #region Process and return the task results

            // The results are copied out before the slot is cleared. Clearing it lets the next
            // waiting caller place its request.
            outValue = this.Task.OutValue;
            bool outSuccess = this.Task.OutSuccess;

            // Clear shared state
            this.Task = null;

            return outSuccess;

            #endregion Process and return the task results
        }

        /// <summary>
        /// The entry point for the audio worker thread.
        ///
        /// All calls into the native audio layer are made from this thread,
        /// which polls for a pending task and processes it.
        /// </summary>
        private void WorkerThread_Target()
        {
            #region Infinite Worker loop

            // The loop has no exit condition; only the Abort in Deinit ends it.
            while (true)
            {
                #region Wait for a task

                // Process the pending task, if any
                lock (this.LOCK_Task)
                {
                    if (this.Task != null)
                    {
                        // Every case sets OutSuccess by comparing the native status with OK, and
                        // sets a non-null OutValue, which is the completion signal RunTask polls
                        // for.
                        switch (this.Task.Id)
                        {
                            case ThreadTask.TaskID.InitCOM:
                                // COM is initialised on this thread, so the native calls in the
                                // cases below run on the same thread.
                                TBWin32Audio.InitializeCOM();
                                Task.OutValue = new object();
                                Task.OutSuccess = true;
                                break;

                            case ThreadTask.TaskID.DeinitCOM:
                                TBWin32Audio.UninitializeCOM();
                                Task.OutValue = new object();
                                Task.OutSuccess = true;
                                break;

                            #region Playback Methods

                            case ThreadTask.TaskID.GetPlaybackVolume:
                                float playbackVolume = 0.0f;
                                // The native getter fills the local through ref. The value is
                                // boxed into OutValue even when the status is not OK.
                                Task.OutSuccess = (TBWin32Audio.GetPlaybackVolume(Task.InVid, Task.InPid,
                                    ref playbackVolume) == TBWin32Audio.TB_WIN32AUDIO_STATUS.OK);
                                Task.OutValue = playbackVolume;
                                break;

                            case ThreadTask.TaskID.SetPlaybackVolume:
                                // The setters pass the manager's current Vid and Pid; they do not
                                // read the task's InVid and InPid. The unboxing cast needs InValue
                                // to be a boxed float, which SetPlaybackVolume supplies.
                                Task.OutSuccess = (TBWin32Audio.SetPlaybackVolume(this.Vid, this.Pid,
                                   (float)Task.InValue) == TBWin32Audio.TB_WIN32AUDIO_STATUS.OK);
                                // A fresh object marks completion, since setters return no value.
                                Task.OutValue = new object();
                                break;


                            case ThreadTask.TaskID.GetPlaybackMuted:
                                bool playbackMuted = false;
                                Task.OutSuccess = (TBWin32Audio.GetPlaybackMuted(Task.InVid, Task.InPid,
                                     ref playbackMuted) == TBWin32Audio.TB_WIN32AUDIO_STATUS.OK);
                                Task.OutValue = playbackMuted;
                                break;

                            case ThreadTask.TaskID.SetPlaybackMuted:
                                // The (bool) unboxing cast matches the bool that SetPlaybackMuted
                                // passes in.
                                Task.OutSuccess = (TBWin32Audio.SetPlaybackMuted(this.Vid, this.Pid,
                                   (bool)Task.InValue) == TBWin32Audio.TB_WIN32AUDIO_STATUS.OK);
                                Task.OutValue = new object();
                                break;

                            #endregion Playback Methods

                            #region Mic Methods

                            case ThreadTask.TaskID.GetMicVolume:
                                float micVolume = 0.0f;
                                // Mic and sidetone cases follow the same get and set pattern as
                                // playback.
                                Task.OutSuccess = (TBWin32Audio.GetMicVolume(Task.InVid, Task.InPid,
                                    ref micVolume) == TBWin32Audio.TB_WIN32AUDIO_STATUS.OK);
                                Task.OutValue = micVolume;
                                break;

                            case ThreadTask.TaskID.SetMicVolume:
                                Task.OutSuccess = (TBWin32Audio.SetMicVolume(this.Vid, this.Pid,
                                   (float)Task.InValue) == TBWin32Audio.TB_WIN32AUDIO_STATUS.OK);
                                Task.OutValue = new object();
                                break;

                            case ThreadTask.TaskID.GetMicMuted:
                                bool micMuted = false;
                                Task.OutSuccess = (TBWin32Audio.GetMicMuted(Task.InVid, Task.InPid,
                                     ref micMuted) == TBWin32Audio.TB_WIN32AUDIO_STATUS.OK);
                                Task.OutValue = micMuted;
                                break;

                            case ThreadTask.TaskID.SetMicMuted:
                                Task.OutSuccess = (TBWin32Audio.SetMicMuted(this.Vid, this.Pid,
                                   (bool)Task.InValue) == TBWin32Audio.TB_WIN32AUDIO_STATUS.OK);
                                Task.OutValue = new object();
                                break;

                            #endregion Mic Methods

                            #region Sidetone Methods

                            case ThreadTask.TaskID.GetSidetoneVolume:
                                float sidetoneVolume = 0.0f;
                                Task.OutSuccess = (TBWin32Audio.GetSidetoneVolume(Task.InVid, Task.InPid,
                                    ref sidetoneVolume) == TBWin32Audio.TB_WIN32AUDIO_STATUS.OK);
                                Task.OutValue = sidetoneVolume;
                                break;

                            case ThreadTask.TaskID.SetSidetoneVolume:
                                Task.OutSuccess = (TBWin32Audio.SetSidetoneVolume(this.Vid, this.Pid,
                                   (float)Task.InValue) == TBWin32Audio.TB_WIN32AUDIO_STATUS.OK);
                                Task.OutValue = new object();
                                break;

                            case ThreadTask.TaskID.GetSidetoneMuted:
                                bool sidetoneMuted = false;
                                Task.OutSuccess = (TBWin32Audio.GetSidetoneMuted(Task.InVid, Task.InPid,
                                     ref sidetoneMuted) == TBWin32Audio.TB_WIN32AUDIO_STATUS.OK);
                                Task.OutValue = sidetoneMuted;
                                break;

                            case ThreadTask.TaskID.SetSidetoneMuted:
                                // As with the other setters, success depends only on the native
                                // status; OutValue is just the completion marker.
                                Task.OutSuccess = (TBWin32Audio.SetSidetoneMuted(this.Vid, this.Pid,
                                    (bool)Task.InValue) == TBWin32Audio.TB_WIN32AUDIO_STATUS.OK);
                                Task.OutValue = new object();
                                break;

                                #endregion Sidetone Methods
                        }
                    }
                }

                // Allow the main thread to get a lock
                Thread.Sleep(25);

                #endregion Wait for a task
            }

            #endregion Infinite Worker loop
        }

        #endregion Thread Task Management
    }
}
