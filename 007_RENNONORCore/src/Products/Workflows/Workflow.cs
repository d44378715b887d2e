using System;
using System.Collections.Generic;
using RENNONOR.Core.Products.Workflows.Tasks;
using RENNONOR.Core.Products.Workflows.InputOutputs;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Utilities;

namespace RENNONOR.Core.Products.Workflows
{
    /// <summary>
    /// A workflow is a collection of input,tasks,and output that when executed can perform high level, string-together tasks.
    /// Workflows are the best way to protect and validate sub-task order independent of the GUI.  For example, consider a 
    /// draw up procedure where syringe volume must be accounted for before the drawup takes place.  Although it wouldn't be
    /// the end of the world for the user to instead do a drawup arbitrarily and the account for it later, it could lead to 
    /// problems.  By locking the user a particular task order you can prevent costly mistakes.
    /// </summary>
    public abstract class Workflow
    {
        /// <summary>
        /// Lifecycle of one run: IDLE until Start, then RUNNING, ending in FINISHED, CANCELED or
        /// FAILED. NONE is never assigned here.
        /// </summary>
        public enum STATE
        {
            NONE,
            IDLE,
            RUNNING,
            FINISHED,
            CANCELED,
            FAILED
        };

        public WorkflowInput Input { get; private set; }
        public WorkflowOutput Output { get; private set; }
        public WorkflowTask RootTask { get; private set; }
        public STATE State { get; private set; }
        public float Progress { get; private set; }
        public WorkflowTask CurrentTask { get; private set; }
        protected WorkflowManager Manger { get; private set; }
        protected double ExecutionStartTime { get; set; }
        List<WorkflowTask> AllTasks { get; set; }
        List<WorkflowTask> FinishedTasks { get; set; }
        Queue<WorkflowTask> ExecutionQueue { get; set; }

        /// <summary>
        /// Only sets IDLE; the task graph is built later in Start, so subclasses can fill it from
        /// Input at run time.
        /// </summary>
        protected Workflow(WorkflowInput input)
        {
            Input = input;
            RootTask = new RootTask();
            CurrentTask = null;
            State = STATE.IDLE;
        }

        /// <summary>
        /// Builds the graph, flattens it in execution order and starts the first task. Returns
        /// false without starting when the workflow is not IDLE or has no task beyond the root, so
        /// a finished workflow cannot be rerun.
        /// </summary>
        public bool Start(WorkflowManager manger)
        {
            // Order matters: tasks must exist before they are configured, and both before the
            // graph links them under RootTask.
            CreateTasks();
            ConfigureTasks();
            CreateGraph();

            // Manger must be set before OnStarted, which reports through it.
            Manger = manger;
            Progress = 0;
            ExecutionQueue = new Queue<WorkflowTask>();
            FinishedTasks = new List<WorkflowTask>();

            // clone all of the tasks to an execution queue.
            AllTasks = RootTask.Children(true);
            string msg = "";
            foreach (var task in AllTasks)
            {
                msg = msg + task.GetType().Name + ", ";
            }
            Logger.I($"Starting workflow '{GetType().Name}' with task execution order: {msg}");

            // Count includes RootTask itself, so a graph with no children gives 1 and is refused.
            if (AllTasks.Count > 1 && State == STATE.IDLE)
            {
                OnStarted();
                foreach (var task in AllTasks)
                {
                    ExecutionQueue.Enqueue(task);
                }
                StartNextTask();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Forwards to the running task, which reports back through OnTaskCanceled. With no task
        /// running there is nothing to stop, so it reports success.
        /// </summary>
        public bool Cancel()
        {
            if (CurrentTask != null)
            {
                return CurrentTask.Cancel();
            }
            return true;
        }

        #region Abstract Methods

        protected virtual void CreateTasks()
        {

        }

        protected virtual void ConfigureTasks()
        {

        }

        protected virtual void CreateGraph()
        {

        }

        protected abstract WorkflowOutput FinalOutput();

        #endregion

        #region OnXXX Methods

        protected void OnStarted()
        {
            Logger.T();
            State = STATE.RUNNING;
            ExecutionStartTime = Core.Utilities.Utilities.CurrentTime(DateTime.Now);
            Manger.OnWorkflowStarted(this);
        }

        /// <summary>
        /// Progress only moves forward; a lower figure, such as from a retried task restarting at
        /// zero, is reported as the last highest value.
        /// </summary>
        protected void OnProgress(WorkflowTask currentTask, float overallProgress)
        {
            Logger.T();
            State = STATE.RUNNING;
            if (overallProgress > Progress)
            {
                Progress = overallProgress;
            }
            Manger.OnWorkflowProgress(this, currentTask, Progress);
        }

        protected void OnFinished()
        {
            Logger.T();
            State = STATE.FINISHED;
            // CurrentTime appears to return seconds, hence the factor of 1000 to log milliseconds.
            double timeMS = (Core.Utilities.Utilities.CurrentTime(DateTime.Now) - ExecutionStartTime) * 1000;
            Logger.T($"Execution time: {(int)Math.Round(timeMS, 0)}ms");

            // evaluate the FinalOutput() method
            Output = null;
            // A throw from FinalOutput turns a finished run into a failure reported against
            // RootTask, so the manager still gets exactly one terminal callback and moves on.
            try
            {
                Output = FinalOutput();
                Manger.OnWorkflowFinished(this, Output);
            }
            catch (Exception e)
            {
                Logger.W(e.ToString());
                Dictionary<string, object> data = new Dictionary<string, object>();
                data.Add("exception", e);
                Error error = new Error(RootTask.GetType().ToString(), Error.CODE.LOGIC, "Exception in Workflow.FinalOutput()", data);
                Manger.OnWorkflowFailed(this, RootTask, error);
            }
        }

        protected void OnCanceled()
        {
            Logger.D();
            State = STATE.CANCELED;
            Manger.OnWorkflowCanceled(this);
        }

        protected void OnFailed(WorkflowTask failedTask, Error error)
        {
            Logger.E();
            State = STATE.FAILED;
            double timeMS = (Core.Utilities.Utilities.CurrentTime(DateTime.Now) - ExecutionStartTime) * 1000;
            Logger.D($"Execution time: {(int)Math.Round(timeMS, 0)}ms");

            // evaluate the FinalOutput() method
            Output = null;
            try
            {
                // Output is evaluated only when a specific task failed; a null failedTask leaves
                // Output null.
                if (failedTask != null)
                {
                    Output = FinalOutput();
                }
            }
            catch (Exception e)
            {
                Logger.W(e.ToString());
            }
            finally
            {
                // In finally so the manager is told of the failure and dequeues the next workflow
                // even if FinalOutput throws.
                Manger.OnWorkflowFailed(this, failedTask, error);
            }
        }

        #endregion

        #region Task Execution

        /// <summary>
        /// Starts the next task to run, either using the supplied task, or the queued next task.
        /// </summary>
        /// <param name="task"></param>
        /// <returns>true = next task will run.  false = no task will run (don't bother waiting)</returns>
        bool StartNextTask(WorkflowTask task = null)
        {
            // Passing a task reruns it (retry or verification) without touching the queue; passing
            // null takes the next queued task.
            Logger.D($"task: {(task != null ? task.GetType().Name : "null")}");
            WorkflowTask nextTask = null;
            if (task != null)
            {
                nextTask = task;
            }
            else if (ExecutionQueue.Count > 0)
            {
                nextTask = ExecutionQueue.Dequeue();
            }
            if (nextTask != null)
            {
                // Handlers are reattached on every start, including retries, and detached when the
                // task ends so a stale task cannot drive the workflow.
                CurrentTask = nextTask;
                CurrentTask.Started = OnTaskStarted;
                CurrentTask.Progress = OnTaskProgress;
                CurrentTask.Finished = OnTaskFinished;
                CurrentTask.Canceled = OnTaskCanceled;
                CurrentTask.Failed = OnTaskFailed;
                CurrentTask.Start();
                return true;
            }
            return false;
        }

        public virtual void OnTaskStarted(WorkflowTask task)
        {
            Logger.D("task: " + task.GetType().Name);
        }

        /// <summary>
        /// Overall progress is weighted by ProgressWeight. Example: weights 1, 2, 1 (total 4),
        /// first task done and second at 0.5 gives (1 + 0.5 * 2) / 4 = 0.5.
        /// </summary>
        public virtual void OnTaskProgress(WorkflowTask task, float progress, float progressWeight, Dictionary<string, object> info)
        {
            Logger.D($"{task.GetType().Name}, progress: {progress}");
            float totalWeight = 0;
            foreach (WorkflowTask t in AllTasks)
            {
                totalWeight += 1 * t.ProgressWeight;
            }
            float finishedWeight = 0;
            foreach (WorkflowTask t in FinishedTasks)
            {
                finishedWeight += 1 * t.ProgressWeight;
            }

            // totalWeight of zero would give NaN or infinity here, so at least one task needs a
            // non-zero weight.
            float overallProgress = (finishedWeight + progress * progressWeight) / totalWeight;
            OnProgress(task, overallProgress);
        }

        /// <summary>
        /// Task success advances the queue; an empty queue means the workflow is done.
        /// </summary>
        public virtual void OnTaskFinished(WorkflowTask task, Dictionary<string, object> output)
        {
            Logger.D("task: " + task.GetType().Name);
            // clear the event handlers
            task.Started = null;
            task.Progress = null;
            task.Finished = null;
            task.Canceled = null;
            task.Failed = null;

            // track the finished tasks
            FinishedTasks.Add(task);
            // Cleared before StartNextTask so Cancel during the gap does not target the finished
            // task.
            CurrentTask = null;

            // if a next task exists, start it
            var success = StartNextTask();
            if (success == false)
            {
                // if no next task exists, we are finished!
                OnFinished();
            }
        }

        public virtual void OnTaskCanceled(WorkflowTask task)
        {
            Logger.D("task: " + task.GetType().Name);
            // clear the event handlers
            task.Started = null;
            task.Progress = null;
            task.Finished = null;
            task.Canceled = null;
            task.Failed = null;

            CurrentTask = null;

            OnCanceled();
        }

        /// <summary>
        /// Terminal failures stop the workflow at once. Otherwise the task is retried until
        /// AttemptCount reaches MaxAttempts; then a required task fails the workflow and an
        /// optional one is counted as finished and skipped.
        /// </summary>
        public virtual void OnTaskFailed(WorkflowTask task, Error error, bool terminal)
        {
            Logger.D($"task: {task.GetType().Name}, error: {error}, terminal: {terminal}");

            if (terminal)
            {
                // crash and burn.
                Logger.E("Task suffered a terminal failure and cannot recover.  Failing the entire workflow.");
                OnFailed(task, error);
            }
            else
            {
                // if we have retry chances left, run the task, again
                int remainingAttempts = task.MaxAttempts - task.AttemptCount;
                Logger.I($"remainingAttempts: {remainingAttempts}");

                // crash and burn, if we are out of retries and the task is required
                if (remainingAttempts > 0)
                {
                    // Reruns the same task directly; the queue still holds the tasks that follow
                    // it.
                    StartNextTask(task); // retry the last task
                }
                else
                {
                    // if the task isn't required, go to the next task.
                    Logger.E($"*** Maximum number of task attempts exceeded. Task: {task.GetType().Name}, MaxAttempts: {task.MaxAttempts} ***");

                    // clear the event handlers
                    task.Started = null;
                    task.Progress = null;
                    task.Finished = null;
                    task.Canceled = null;
                    task.Failed = null;
                    if (task.Required == true)
                    {
                        Logger.D("Task is required. Stopping.");
                        CurrentTask = null;
                        OnFailed(task, error);
                    }
                    else
                    {
                        Logger.D("Task isn't required. Continuing...");
                        // track incomplete task
                        FinishedTasks.Add(task);
                        CurrentTask = null;
                        var success = StartNextTask();
                        if (success == false)
                        {
                            // if no next task exists, we are finished!
                            OnFinished();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Drops every queued task and reruns only the verification task; the workflow then
        /// finishes once it succeeds.
        /// </summary>
        public virtual void OnTaskVerificationFailed(WorkflowTask verificationTask, Error error, bool terminal)
        {
            Logger.D($"VerificationTask: {verificationTask.GetType().Name}, error: {error}, terminal: {terminal}");
            // abandon all tasks after the given task
            ExecutionQueue.Clear();
            ExecutionQueue.Enqueue(verificationTask);
            StartNextTask();
        }

        #endregion

    }
}
