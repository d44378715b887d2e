using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RENNONOR.Products.Settings;

namespace RENNONOR.Products.Workflows.Tasks {
	/// <summary>
	/// Base of a task tree: a task takes its children's outputs as inputs, runs on a worker thread,
	/// and reports each state change to its Workflow.
	/// </summary>
	public abstract class WorkflowTask {
		public enum STATE {
			IDLE = 0,
			RUNNING,
			FINISHED,
			CANCELED,
			FAILED
		};
		public Workflow workflow;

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
					var childTask = child.Key;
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

		public float Progress { get; private set; }

		public WorkflowTask Parent { get; set; }
		/// <summary>
		/// Only the root's own field counts; a task with a parent always takes the parent's
		/// Workflow.
		/// </summary>
		public Workflow Workflow {
			get {
				if (Parent != null) {
					return Parent.Workflow;
				}
				return this.workflow;
			}
		}

		protected WorkflowTask() {
			// Setup empty values.
			ImmediateChildren = new List<WorkflowTask>();
			StaticInput = new Dictionary<string, object>();
			Output = new Dictionary<string, object>();

			// Setup default values.
			State = STATE.IDLE;
			AttemptCount = 0;
			Progress = 0.0f;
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
		/// becomes an UNEXPECTED_ERROR failure reported to the workflow.
		/// </summary>
		public void Start() {
			Task.Run(() => {
				Logger.D("");
				try {
					OnStarted();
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

		protected void OnStarted() {
			Logger.T(Workflow.GetType().Name);
			State = STATE.RUNNING;
			// AttemptCount is raised after this check, so the first retry logs as #1 and a task
			// run three times ends with a count of 3.
			if(AttemptCount > 0) {
				Logger.W($"[{Workflow.GetType().Name}/{GetType().Name}] Retry #{this.AttemptCount}");
			}
			AttemptCount++;
			if (Workflow != null) {
				// Progress is reset to zero before the workflow is told the task started.
				OnProgress(0.0f);
				Workflow.OnTaskStarted(this, StaticInput, ChildInputs);
			}
			else {
				throw new Exception("Task not attached to any Workflow.");
			}
		}

		protected void OnProgress(float progress) {
			Logger.T(Workflow.GetType().Name);
			Progress = progress;
			if(Workflow != null) {
				Workflow.OnTaskProgress(this, progress, ProgressWeight);
			} else {
				throw new Exception("Task not attached to any Workflow.");
			}
		}

		protected void OnFinished() {
			Logger.T(Workflow.GetType().Name);
			State = STATE.FINISHED;
			if (Workflow != null) {
				// Progress is set to 1 before OnTaskFinished, so the workflow sees full progress
				// before the output.
				OnProgress(1.0f);
				Workflow.OnTaskFinished(this, Output);
			}
			else {
				throw new Exception("Task not attached to any Workflow.");
			}
		}

		protected void OnCanceled() {
			Logger.T(Workflow.GetType().Name);
			State = STATE.CANCELED;
			if (Workflow != null) {
				Workflow.OnTaskCanceled(this);
			}
			else {
				throw new Exception("Task not attached to any Workflow.");
			}
		}

		protected void OnFailed(Error error) {
			Logger.T($"[{Workflow.GetType().Name}] OnFailed(): {error}");
			State = STATE.FAILED;
			if (Workflow != null) {
				Workflow.OnTaskFailed(this, error);
			}
			else {
				throw new Exception("Task not attached to any Workflow.");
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
	}
}
