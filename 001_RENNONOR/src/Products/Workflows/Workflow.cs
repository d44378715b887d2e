/*
 * Runs a tree of WorkflowTasks one at a time and reports to a WorkflowManager. Start calls the
 * subclass Setup to build the tree under RootTask, flattens it with Children(true) and queues the
 * tasks in that order. Each task reports back through the OnTask callbacks, which start the next
 * queued task, retry a failed one, or end the workflow. A one-shot timer bounds each task run, and
 * FinalOutput builds the result once the queue is empty.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Timers;
using RENNONOR.Products.Workflows.InputOutputs;
using RENNONOR.Products.Workflows.Tasks;

namespace RENNONOR.Products.Workflows
{	
	public abstract class Workflow
	{
		public enum STATE
		{
			NONE,
			IDLE,
			RUNNING,
			FINISHED,
			CANCELED,
			FAILED
		}
		
		/// <summary>
		/// allTasks is the flattened tree used for progress weights; finishedTasks holds completed
		/// and skipped tasks, whose weights count as done in the progress calculation.
		/// </summary>
		private List<WorkflowTask> allTasks;
		private List<WorkflowTask> finishedTasks;
		private Queue<WorkflowTask> executionQueue;
		private System.Timers.Timer taskTimeoutTimer;
		
		// INPUT/OUTPUT
		public WorkflowInput Input { get; private set; }
		public WorkflowOutput Output { get; private set; }
		
		// TASKS
		public WorkflowTask RootTask { get; private set; }
		
		// STATE
		public STATE State { get; private set; }
		public float Progress { get; private set; }
		
		// TIMERS
		public double ExecutionStartTime { get; private set; }
		public WorkflowTask CurrentTask { get; private set; }
		/// <summary>
		/// Per-task timeout in milliseconds; the timer restarts for each task and for each retry.
		/// </summary>
		public virtual Double TimeoutTime => 10000; //ms
		
		// WORKFLOW MANAGER
		public WorkflowManager Manger { get; private set; }
		
		
		protected Workflow(WorkflowInput input)
		{
			Input = input;
			RootTask = new RootTask(this); // GENERIC
			CurrentTask = null;
			State = STATE.IDLE;
		}

		// Initiates the tasks in its execution queue
		public bool Start(WorkflowManager manger)
		{
            Setup();
			Manger = manger;
            
			Progress = 0;
			executionQueue = new Queue<WorkflowTask>();
			finishedTasks = new List<WorkflowTask>();
            
			allTasks = RootTask.Children(true);
			
			var s = "";
            
			foreach (var child in allTasks)
			{
				s += child.GetType().Name + ", ";
			}
            
			Logger.I("Starting workflow '" + GetType().Name + "' with task execution order: " + s);
			
			// Runs only from IDLE and only when the flattened list holds more than one task;
			// otherwise returns false without notifying the manager.
			if(allTasks.Count > 1 && State == STATE.IDLE)
			{
				OnStarted();
				
				// DONT START THE ROOT!
				foreach (var task in allTasks)
				{
					executionQueue.Enqueue(task);
				}
				
				StartNextTask();
				
				return true;
			}

			return false;
		}

		public bool Cancel()
		{
			// With no task running there is nothing to stop; otherwise the result is the task's
			// own Cancel, and the workflow reaches CANCELED only when the task later calls
			// OnTaskCanceled.
			return CurrentTask == null || CurrentTask.Cancel();
		}

		protected virtual void Setup() { throw new MissingMethodException("Template method. Override in subclass."); }
		protected virtual WorkflowOutput FinalOutput() { throw new Exception("Override in subclass."); }

		protected void OnStarted()
		{
			Logger.T("");

			State = STATE.RUNNING;
			ExecutionStartTime = RENNONOR.Utilities.Utilities.CurrentTime(DateTime.Now);

			Manger.OnWorkflowStarted(this);
		}

		protected void OnProgress(WorkflowTask currentTask, float overallProgress)
		{
			Logger.T("");
			
			State = STATE.RUNNING;
			
			// Progress never decreases: a lower value, for instance from a retried task restarting
			// at zero, keeps the previous figure.
			if (overallProgress > Progress)
			{
				Progress = overallProgress;
			}
			
			Manger.OnWorkflowProgress(this, currentTask, Progress);
		}

		protected void OnFinished()
		{
			Logger.T("");

			State = STATE.FINISHED;
            
			// A throw from FinalOutput, such as a bad cast of a task output, fails the workflow
			// with no task or error attached.
			try
			{				
				Output = FinalOutput();

				State = STATE.FINISHED;
				double elapsedMilliseconds = (RENNONOR.Utilities.Utilities.CurrentTime(DateTime.Now) - ExecutionStartTime) * 1000.0;
				Logger.T($"Elapsed time: {elapsedMilliseconds}ms");
                
				Manger.OnWorkflowFinished(this, Output);
			}
			catch (Exception e)
			{
				Logger.E($"{e}");
				OnFailed(null, null);
			}
		}

		protected void OnCanceled()
		{
			Logger.D("");

			State = STATE.CANCELED;
			Manger.OnWorkflowCanceled(this);
		}

		protected void OnFailed(WorkflowTask failedTask, Error error)
		{
			Logger.E("");

			State = STATE.FAILED;
			double elapsedMilliseconds = (RENNONOR.Utilities.Utilities.CurrentTime(DateTime.Now) - ExecutionStartTime) * 1000.0;
			Logger.D($"Elapsed time: {elapsedMilliseconds}ms");

			Manger.OnWorkflowFailed(this, failedTask, error);
		}

		private bool StartNextTask(WorkflowTask task = null)
		{
            Logger.D("StartNextTask: " + (task!=null ? task.GetType().Name : "null"));
            
			WorkflowTask nextTask = null;

			// A given task (a retry) bypasses the queue; otherwise the next queued task runs;
			// false means the queue is empty.
			if (task != null)
			{
				nextTask = task;
			}
			else if(executionQueue.Count > 0)
			{
				nextTask = executionQueue.Dequeue();
			}
            
			if (nextTask != null)
			{
				CurrentTask = nextTask;
				nextTask.Start();
				StartTaskTimeoutTimer();
				
				return true;
			}

			return false;
		}

        // WORKFLOW CALLEE
		public void OnTaskStarted(WorkflowTask task, Dictionary<string, object> staticInput, Dictionary<WorkflowTask, Dictionary<string, object>> childInputs)
		{
			Logger.D("OnTaskStarted(): " + task.GetType().Name);
		}

        // WORKFLOW CALLEE
		public void OnTaskProgress(WorkflowTask task, float progress, float weight)
		{
			Logger.D($"{task.GetType().Name}, progress: {progress}");

			// Sum of all task weights
			float maximumProgress = 0;
			foreach (var child in allTasks)
			{
				maximumProgress += 1 * child.ProgressWeight;
			}
			
			// Sum of previously finished task weights
			float overallProgressSoFar = 0;
			foreach (var child in finishedTasks)
			{
				overallProgressSoFar += child.ProgressWeight;
			}
			
			// Example: weights 1, 1 and 2 give a maximum of 4; with the first task finished and
			// the weight-2 task at 0.5, progress is (1 + 0.5 * 2) / 4 = 0.5.
			float currentOverallProgress = (overallProgressSoFar + progress * weight) / maximumProgress;
			OnProgress(task, currentOverallProgress);
		}

        // WORKFLOW CALLEE
		public void OnTaskFinished(WorkflowTask task, System.Collections.Generic.Dictionary<string, object> output)
		{
			Logger.D("OnTaskFinished(): " + task.GetType().Name);
            
			// Ignores reports from a task that is no longer current, such as one that finishes
			// after its timeout has already failed the workflow.
			if (task != CurrentTask)
				return;
            
			StopTaskTimeoutTimer();

			finishedTasks.Add(task);
			CurrentTask = null;
            
			if (!StartNextTask())
			{
				OnFinished();
			}
		}

        // WORKFLOW CALLEE
		public void OnTaskCanceled(WorkflowTask task)
		{
			Logger.D("OnTaskCanceled(): " + task.GetType().Name);
            
			StopTaskTimeoutTimer();
			CurrentTask = null;
            
			OnCanceled();
		}

        // WORKFLOW CALLEE
		public void OnTaskFailed(WorkflowTask task, Error error)
		{
			Logger.D($"{error}");

			// Example: MaxAttempts 3 and AttemptCount 1 leave 2, so the same task is started again
			// at once.
			int remainingAttempts = task.MaxAttempts - task.AttemptCount;
			Logger.I($"remainingAttempts: {remainingAttempts}");
			
			// Task clean up
			StopTaskTimeoutTimer();

			if (remainingAttempts > 0)
			{
				StartNextTask(task);
			}
			else
			{
				Logger.E($"MAXIMUM NUMBER OF TASK ATTEMPTS EXCEEDED (Task: {task.GetType().Name}, MaxAttempts: {task.MaxAttempts})");
				
				// The task is required, fail the workflow
				if (task.Required)
				{
					Logger.D("Task is required.  Stopping.");
					
					CurrentTask = null;
					OnFailed(task, error);
				}
				
				// Dependancy or not required, skip it!
				else
				{
					Logger.D("Task isn't required.  Continuing...");
					
					// A skipped task counts as finished so that its weight still counts toward
					// progress.
					finishedTasks.Add(task);
					CurrentTask = null;

					if (!StartNextTask())
					{
						OnFinished();
					}
				}
			}
		}
		
		private void StartTaskTimeoutTimer()
		{
			StopTaskTimeoutTimer();
			Logger.D("");
            
			taskTimeoutTimer = new System.Timers.Timer(TimeoutTime);
			taskTimeoutTimer.AutoReset = false;
			// Fires once since AutoReset is false; System.Timers raises Elapsed on a thread-pool
			// thread, and the handler fails the workflow only if some task is still current and
			// not yet finished.
			taskTimeoutTimer.Elapsed += (sender, e) => 
			{
				if (CurrentTask != null && !finishedTasks.Contains(CurrentTask)) // finishedTasks is all PRIOR tasks, NOT current
				{
					Logger.D($"Timeout: {CurrentTask}");
					
					var timedOutTask = CurrentTask;
					CurrentTask = null;
					Error error = new Error(GetType().Name, Error.CODE.TIMEOUT, "Workflow timed out");
					OnFailed(timedOutTask, error);
				}

				// Timer clean
				StopTaskTimeoutTimer();
			};

			taskTimeoutTimer.Enabled = true;
            
			Logger.D($"Timeout timer started for task: {CurrentTask.GetType().Name}, time: {TimeoutTime}ms.");
		}
		
		/// <summary>
		/// Works when no timer exists; the timer is disabled and the field cleared so the next
		/// StartTaskTimeoutTimer begins fresh.
		/// </summary>
		private void StopTaskTimeoutTimer()
		{
			Logger.D("StopTimeoutTimer()");
            
			if (taskTimeoutTimer != null)
				taskTimeoutTimer.Enabled = false;
            
			taskTimeoutTimer = null;
		}
	}
}
