using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using RENNONOR.Core.Products.Settings;

namespace RENNONOR.Core.Products.Workflows.Tasks {
	/// <summary>
	/// Base of a task tree: a task takes its children's outputs as inputs, runs on a worker thread,
	/// and reports each state change through the callbacks its runner (a Workflow, or the parent
	/// task of a subtask) attaches before Start.
	/// </summary>
	public abstract class WorkflowTask {
		public enum STATE {
			IDLE = 0,
			RUNNING,
			FINISHED,
			CANCELED,
			FAILED
		};

		public virtual int MaxAttempts { // How many times should this task be repeated if it fails.
			get {
				return 1;
			}
		}

		public virtual float ProgressWeight { // Determines the relative amount of progress that this WorkflowTask when indicated to the UI. (Higher strengthens its importance.)
			get {
				return 1.0f;
			}
		}

		/// <summary>
		/// Milliseconds the task may run before it fails with TIMEOUT (not critical, so the
		/// Workflow retries it while attempts remain); 0 or less runs it without a limit.
		/// </summary>
		protected virtual double TimeoutInterval {
			get {
				return 10000;
			}
		}

		/// <summary>
		/// Milliseconds a retry waits before it executes again.
		/// </summary>
		protected int RetryDelay { get; set; } = 250;

		/// <summary>
		/// Runs while an attempt is under way; null before Start and once the attempt has ended.
		/// </summary>
		protected System.Timers.Timer TimeoutTimer { get; private set; }

		readonly object LOCK_TimeoutTimer = new object();

		public bool Required { get; set; } // Are child WorkflowTasks relying on the outputs from the this WorkflowTask.

		// Contain this WorkflowTask's inputs.
		public Dictionary<string, object> StaticInput { get; private set; } // Contains inputs to this WorkflowTask that are NOT dependent on any child WorkflowTasks. 
		/// <summary>
		/// Built anew on every read from the immediate children only, and holds their live Output
		/// dictionaries, not copies.
		/// </summary>
		public Dictionary<WorkflowTask, Dictionary<string, object>> ChildInputs { // Dynamically returns child WorkflowTask ouputs as inputs.
			get {
				var childInputs = new Dictionary<WorkflowTask, Dictionary<string, object>>();
				foreach (var child in Children(false)) {
					childInputs[child] = child.Output;
				}
				return childInputs;
			}
		}
		/// <summary>
		/// Static input comes first, then the children in order, so a key in StaticInput hides the
		/// same key in any child output.
		/// </summary>
		public List<Dictionary<string, object>> Input { // Returns all dictionaries of key-value inputs into this WorkflowTask.
			get {
				var inputs = new List<Dictionary<string, object>>();
				if(StaticInput != null) {
					inputs.Add(StaticInput);
				}
				foreach (KeyValuePair<WorkflowTask, Dictionary<string, object>> child in ChildInputs) {
					var childOutput = child.Value;
					inputs.Add(childOutput);
				}
				return inputs;
			}
		}

		// Contains this WorkflowTask's outputs after it has completed its execution.
		public Dictionary<string, object> Output { get; private set; }

		public List<WorkflowTask> ImmediateChildren { get; private set; }

		public STATE State { get; private set; }
		public int AttemptCount { get; private set; }

		/// <summary>
		/// The last progress reported through OnProgress, from 0 to 1.
		/// </summary>
		public float CurrentProgress { get; private set; }

		public WorkflowTask Parent { get; set; }

		// Set by the runner before Start; each is invoked once per state change and may be null.
		public Action<WorkflowTask> Started { get; set; }
		/// <summary>
		/// Arguments: this task, its progress (0 to 1), its ProgressWeight and optional details.
		/// </summary>
		public Action<WorkflowTask, float, float, Dictionary<string, object>> Progress { get; set; }
		public Action<WorkflowTask, Dictionary<string, object>> Finished { get; set; }
		public Action<WorkflowTask> Canceled { get; set; }
		/// <summary>
		/// Arguments: this task, the error, and whether it is critical (no retry).
		/// </summary>
		public Action<WorkflowTask, Error, bool> Failed { get; set; }

		protected WorkflowTask() {
			// Setup empty values.
			ImmediateChildren = new List<WorkflowTask>();
			StaticInput = new Dictionary<string, object>();
			Output = new Dictionary<string, object>();

			// Setup default values.
			State = STATE.IDLE;
			AttemptCount = 0;
			CurrentProgress = 0.0f;
			Required = true;
		}

		public void AddChild(WorkflowTask child) {
			InsertChild(child, ImmediateChildren.Count);
		}

		/// <summary>
		/// Index may equal Count, which appends. The child is taken off any former parent first, so
		/// a task has one parent at a time.
		/// </summary>
		public void InsertChild(WorkflowTask child, int index) {
			if(child == this) {
				throw new Exception("WorkflowTask can't add iself as a child.");
			}
			if (ImmediateChildren.Contains(child)) {
				throw new Exception("WorkflowTask already contains this child.");
			}
			// Only the upper bound is checked here; a negative index throws from List.Insert.
			if(index > ImmediateChildren.Count) {
				throw new Exception("Child WorkflowTask index out of range.");
			}
			child.RemoveFromParent();
			child.Parent = this;
			ImmediateChildren.Insert(index, child);
		}

		public void RemoveFromParent() {
			// Parent is left set; InsertChild replaces it straight after.
			if(Parent != null && Parent.ImmediateChildren.Contains(this)) {
				Parent.ImmediateChildren.Remove(this);
			}
		}

		/// <summary>
		/// Runs on the thread pool and returns at once. Any exception from start-up or execution
		/// becomes an UNEXPECTED_ERROR failure reported to the workflow. A retry first waits
		/// RetryDelay; each attempt gets its own timeout of TimeoutInterval.
		/// </summary>
		public void Start() {
			Task.Run(() => {
				Logger.D("");
				try {
					if (AttemptCount > 0 && RetryDelay > 0) {
						Thread.Sleep(RetryDelay);
					}
					OnStarted();
					StartTimeoutTimer();
					StartExecution();
				}
				catch (Exception e) {
					Logger.E($"*** Task failed with exception: {e} ***");
					Error error = new Error(this.GetType().Name, Error.CODE.UNEXPECTED_ERROR, e.Message);
					OnFailed(error);
				}
			});
		}

		/// <summary>
		/// Only NotImplementedException is caught, which is the base CancelExecution's; then the
		/// result is false and the state unchanged.
		/// </summary>
		public bool Cancel() {
			try {
				var success = CancelExecution();
				if(success) {
					StopTimeoutTimer();
					State = STATE.CANCELED;
				}
				return success;
			}
			catch (NotImplementedException e) {
				Logger.E($"*** Task failed with exception: {e} ***");
			}
			return false;
		}

		public List<WorkflowTask> Children(bool recursive) {
			if(recursive) {
				// Post-order: each child's subtree comes before its parent, and this task is last
				// in the list.
				return LRNChildren();
			}
			else {
				return ImmediateChildren;
			}
		}

		protected virtual void StartExecution() {
			throw new NotImplementedException("Override in subclass.");
		}

		protected virtual bool CancelExecution() {
			throw new NotImplementedException("Override in subclass.");
		}

		/// <summary>
		/// Starts another task outside the tree on behalf of this one: its outcome comes back
		/// through OnSubtaskFinished or OnSubtaskFailed, not through this task's runner. It gets
		/// only its own StaticInput, and is not retried.
		/// </summary>
		protected void RunSubtask(WorkflowTask task) {
			Logger.T($"{GetType().Name} runs {task.GetType().Name}");
			task.Started = null;
			task.Progress = null;
			task.Canceled = null;
			task.Finished = OnSubtaskFinished;
			task.Failed = OnSubtaskFailed;
			task.Start();
		}

		protected virtual void OnSubtaskFinished(WorkflowTask task, Dictionary<string, object> output) {
			Logger.T($"{GetType().Name}: subtask {task.GetType().Name} finished");
			task.Finished = null;
			task.Failed = null;
		}

		protected virtual void OnSubtaskFailed(WorkflowTask task, Error error, bool isCritical) {
			Logger.W($"{GetType().Name}: subtask {task.GetType().Name} failed: {error}, critical: {isCritical}");
			task.Finished = null;
			task.Failed = null;
		}

		protected void OnStarted() {
			Logger.T(GetType().Name);
			State = STATE.RUNNING;
			// AttemptCount is raised after this check, so the first retry logs as #1 and a task
			// run three times ends with a count of 3.
			if(AttemptCount > 0) {
				Logger.W($"[{GetType().Name}] Retry #{this.AttemptCount}");
			}
			AttemptCount++;
			// Progress is reset to zero before the runner is told the task started.
			OnProgress(0.0f);
			Started?.Invoke(this);
		}

		protected void OnProgress(float progress, Dictionary<string, object> info = null) {
			Logger.T(GetType().Name);
			CurrentProgress = progress;
			Progress?.Invoke(this, progress, ProgressWeight, info);
		}

		protected virtual void OnFinished() {
			Logger.T(GetType().Name);
			StopTimeoutTimer();
			State = STATE.FINISHED;
			// Progress is set to 1 before Finished, so the runner sees full progress before the
			// output.
			OnProgress(1.0f);
			Finished?.Invoke(this, Output);
		}

		protected void OnCanceled() {
			Logger.T(GetType().Name);
			StopTimeoutTimer();
			State = STATE.CANCELED;
			Canceled?.Invoke(this);
		}

		/// <summary>
		/// A critical failure fails the whole Workflow at once; otherwise the Workflow retries the
		/// task while MaxAttempts allows.
		/// </summary>
		protected virtual void OnFailed(Error error, bool isCritical = false) {
			Logger.T($"[{GetType().Name}] OnFailed(): {error}, critical: {isCritical}");
			StopTimeoutTimer();
			State = STATE.FAILED;
			Failed?.Invoke(this, error, isCritical);
		}

		void StartTimeoutTimer() {
			StopTimeoutTimer();
			if (TimeoutInterval <= 0) {
				return;
			}
			lock (LOCK_TimeoutTimer) {
				var timer = new System.Timers.Timer(TimeoutInterval);
				// Fires once, on a thread-pool thread. An attempt that has already ended has
				// removed the timer, so a late tick does nothing.
				timer.AutoReset = false;
				timer.Elapsed += (sender, e) => {
					lock (LOCK_TimeoutTimer) {
						if (TimeoutTimer != timer || State != STATE.RUNNING) {
							return;
						}
					}
					Logger.W($"Timeout: {GetType().Name} after {TimeoutInterval}ms");
					OnFailed(new Error(GetType().Name, Error.CODE.TIMEOUT, $"Task timed out after {TimeoutInterval}ms."));
				};
				TimeoutTimer = timer;
				timer.Enabled = true;
			}
		}

		void StopTimeoutTimer() {
			lock (LOCK_TimeoutTimer) {
				if (TimeoutTimer != null) {
					TimeoutTimer.Enabled = false;
					TimeoutTimer.Dispose();
				}
				TimeoutTimer = null;
			}
		}

		private List<WorkflowTask> LRNChildren() {
			Stack<WorkflowTask> stack = new Stack<WorkflowTask>();
			LRNChildrenRec(this, stack);
			List<WorkflowTask> children = new List<WorkflowTask>();
			// Inserting each popped item at the front keeps push order, giving the same post-order
			// the recursion built.
			while (stack.Count != 0) {
				children.Insert(0, stack.Peek());
				stack.Pop();
			}
			return children;
		}

		private void LRNChildrenRec(WorkflowTask task, Stack<WorkflowTask> stack) {
			foreach (var child in task.Children(false)) {
				LRNChildrenRec(child, stack);
			}
			stack.Push(task);
		}

		/// <summary>
		/// First match in Input order wins; returns null when no input holds the key. The result is
		/// dynamic, so a wrong type fails only when used.
		/// </summary>
		protected dynamic FirstInputMatchingKey(string key) {
			foreach (var input in Input) {
				if (input.ContainsKey(key)) {
					return input[key];
				}
			}
			return null;
		}

		/// <summary>
		/// True when any input holds the key, even with a null value.
		/// </summary>
		protected bool InputContainsKey(string key) {
			foreach (var input in Input) {
				if (input.ContainsKey(key)) {
					return true;
				}
			}
			return false;
		}
	}
}
