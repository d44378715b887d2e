/*
 * Carries one audio request and its result: a TaskID naming the operation, the device's vid and
 * pid, an untyped input, and slots for the outcome. Id is fixed at construction, while the other
 * properties stay writable so that whoever runs the task can fill in OutSuccess and OutValue.
 */
namespace RENNONOR.App.WPF.TBWin32Audio
{
    public class ThreadTask
    {
        #region Properties
        public TaskID Id { get; private set; }
        public ushort InVid { get; set; }
        public ushort InPid { get; set; }
        /// <summary>
        /// Typed as object so it can carry a float percentage or a bool mute flag, depending on Id;
        /// readers must cast to match.
        /// </summary>
        public object InValue { get; set; }
        public bool OutSuccess { get; set; }
        public object OutValue { get; set; }
        #endregion

        #region Constructions
        public ThreadTask(TaskID id, ushort inVid, ushort inPid, object inValue)
        {
            Id = id;
            InVid = inVid;
            InPid = inPid;
            InValue = inValue;
        }
        #endregion

        /// <summary>
        /// Each ID corresponds to one native function in TBWin32Audio, including COM setup and
        /// teardown.
        /// </summary>
        public enum TaskID
        {
            InitCOM = 0,
            DeinitCOM = 1,
            GetPlaybackVolume = 2,
            SetPlaybackVolume = 3,
            GetPlaybackMuted = 4,
            SetPlaybackMuted = 5,
            GetMicVolume = 6,
            SetMicVolume = 7,
            GetMicMuted = 8,
            SetMicMuted = 9,
            GetSidetoneVolume = 10,
            SetSidetoneVolume = 11,
            GetSidetoneMuted = 12,
            SetSidetoneMuted = 13
        }
    }
}
