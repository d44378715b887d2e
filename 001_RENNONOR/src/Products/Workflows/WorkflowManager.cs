/*
 * Runs queued workflows one at a time and starts the next when the current one finishes, fails or
 * is cancelled. CheckQueue moves the head of WorkflowQueue into ExecutingWorkflow and starts it.
 * The workflow reports back through the OnWorkflow callbacks, which clear ExecutingWorkflow and
 * call CheckQueue again. Two locks guard the queue and the executing slot, and every method that
 * takes both takes the queue lock first. C# locks are re-entrant on one thread, so the nested
 * CheckQueue calls inside those locks do not block.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RENNONOR.Products.Workflows
{
    /// <summary>
    /// Manager that executes Workflows.
    /// One Workflow will be executed at a time until the queue is empty.
    /// </summary>
    public class WorkflowManager : IWorkflowManager
    {
        // queue of Workflows waiting to be executed
        public Queue<Workflow> WorkflowQueue { get; private set; }
        public Workflow ExecutingWorkflow { get; private set; }

        public event EventHandler<EventArgs.WorkflowStartedEventArgs> StartedEventHandler;
        public event EventHandler<EventArgs.WorkflowProgressEventArgs> ProgressEventHandler;
        public event EventHandler<EventArgs.WorkflowFinishedEventArgs> FinishedEventHandler;
        public event EventHandler<EventArgs.WorkflowCanceledEventArgs> CanceledEventHandler;
        public event EventHandler<EventArgs.WorkflowFailedEventArgs> FailedEventHandler;
        /// <summary>
        /// These lock objects never change, while Cancel can replace the WorkflowQueue object
        /// itself, so all locking goes through these fields.
        /// </summary>
        private readonly object LOCK_WorkflowQueue = new object();
        private readonly object LOCK_ExecutingWorkflow = new object();

        public WorkflowManager()
        {
            WorkflowQueue = new Queue<Workflow>();
            ExecutingWorkflow = null;
        }

        public bool Run(Workflow workflow)
        {
            lock (LOCK_WorkflowQueue)
            {
                // Contains looks only at waiting entries. A workflow that is currently executing
                // has already been dequeued and can be queued again, while a duplicate waiting
                // entry makes Run return false.
                if (!WorkflowQueue.Contains(workflow))
                {
                    WorkflowQueue.Enqueue(workflow);
                    Logger.I($"Queueing workflow '{workflow.GetType().Name}'...");
                    CheckQueue();
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Searches only the waiting queue, so for the executing workflow this returns false
        /// without cancelling it; ClearQueue is the path that cancels that one.
        /// </summary>
        public bool Cancel(Workflow workflow)
        {
            lock (LOCK_WorkflowQueue)
            {
                foreach (var working in WorkflowQueue)
                {
                    if (working == workflow)
                    {
                        working.Cancel();
                        // Rebuilds the queue without any entry equal to the workflow, keeping the
                        // others in their order.
                        WorkflowQueue = new Queue<Workflow>(WorkflowQueue.Where(queued => queued != workflow));
                        return true;
                    }
                }
                return false;
            }
        }

        public void ClearQueue()
        {
            lock (LOCK_WorkflowQueue)
            {
                Logger.I("*** Clearing Workflow queue... ***");
                WorkflowQueue.Clear();
                lock (LOCK_ExecutingWorkflow)
                {
                    if (ExecutingWorkflow != null)
                    {
                        Logger.I("*** Cancelling ExecutingWorkflow... ***");
                        var canceled = ExecutingWorkflow.Cancel();
                        if (!canceled)
                        {
                            Logger.I("(Cancellation failed.)");
                        }
                        // The slot is cleared whether or not Cancel succeeded. A workflow that
                        // keeps running will later report through a callback that no longer
                        // matches ExecutingWorkflow.
                        ExecutingWorkflow = null;
                    }
                }
            }
        }

        /// <summary>
        /// The started and progress callbacks take no lock and only raise their event.
        /// </summary>
        public void OnWorkflowStarted(Workflow workflow)
        {
            Logger.T();

            // NOTE lock()ing in all user callbacks will lead to race conditions
            if (StartedEventHandler != null)
            {
                var args = new EventArgs.WorkflowStartedEventArgs(workflow, workflow.Input);
                StartedEventHandler(this, args);
            }
        }

        public void OnWorkflowProgress(Workflow workflow, Tasks.WorkflowTask currentTask, float overallProgress)
        {
            Logger.T();
            // NOTE lock()ing in all user callbacks will lead to race conditions
            if (ProgressEventHandler != null)
            {
                var args = new EventArgs.WorkflowProgressEventArgs(workflow, currentTask, overallProgress);
                ProgressEventHandler(this, args);
            }
        }

        public void OnWorkflowFinished(Workflow workflow, InputOutputs.WorkflowOutput output)
        {
            lock (LOCK_WorkflowQueue)
            {
                lock (LOCK_ExecutingWorkflow)
                {
                    Logger.T();

                    // NOTE lock()ing in all user callbacks will lead to race conditions
                    if (FinishedEventHandler != null)
                    {
                        var args = new EventArgs.WorkflowFinishedEventArgs(workflow, output);
                        FinishedEventHandler(this, args);
                    }
                    // Only the matching workflow clears the slot. A late report from a workflow
                    // that was already replaced, for example one dropped by ClearQueue, leaves the
                    // current workflow running.
                    if (ExecutingWorkflow == workflow)
                    {
                        ExecutingWorkflow = null;
                    }
                    CheckQueue();
                }
            }
        }

        public void OnWorkflowCanceled(Workflow workflow)
        {
            lock (LOCK_WorkflowQueue)
            {
                lock (LOCK_ExecutingWorkflow)
                {
                    Logger.T();

                    // NOTE lock()ing in all user callbacks will lead to race conditions
                    if (CanceledEventHandler != null)
                    {
                        var args = new EventArgs.WorkflowCanceledEventArgs(workflow);
                        CanceledEventHandler(this, args);
                    }
                    if (ExecutingWorkflow == workflow)
                    {
                        ExecutingWorkflow = null;
                    }
                    CheckQueue();
                }
            }
        }

        public void OnWorkflowFailed(Workflow workflow, Tasks.WorkflowTask failedTask, Error error)
        {
            lock (LOCK_WorkflowQueue)
            {
                lock (LOCK_ExecutingWorkflow)
                {
                    Logger.W($"OnWorkflowFailed(): {workflow.GetType().Name}, failedTask: {failedTask?.GetType().Name}, error: {error}");
                    // NOTE lock()ing in all user callbacks will lead to race conditions
                    if (FailedEventHandler != null)
                    {
                        var args = new EventArgs.WorkflowFailedEventArgs(workflow, failedTask, error);
                        FailedEventHandler(this, args);
                    }
                    if (ExecutingWorkflow == workflow)
                    {
                        ExecutingWorkflow = null;
                    }
                    CheckQueue();
                }
            }
        }


        /// <summary>
        /// Starts the next queued workflow only when the slot is empty. If Start returns false, the
        /// slot is cleared and the next entry is tried, so with a queue of A and B where A fails to
        /// start, B starts in the same call. The ExecutingWorkflow == starting check covers a Start
        /// that already reported through a callback. That callback cleared the slot and may have
        /// started B itself, so the recursion is skipped.
        /// </summary>
        private void CheckQueue()
        {
            lock (LOCK_WorkflowQueue)
            {
                lock (LOCK_ExecutingWorkflow)
                {
                    if (ExecutingWorkflow == null)
                    {
                        if (WorkflowQueue.Count > 0)
                        {
                            string names = "";
                            foreach (var working in WorkflowQueue)
                            {
                                names += $"{working.GetType().Name} ";
                            }
                            Logger.D($"Remaining workflows: {names}");

                            ExecutingWorkflow = WorkflowQueue.Dequeue();
                            Logger.D($"Starting workflow: {ExecutingWorkflow.GetType().Name}");
                            var starting = ExecutingWorkflow;
                            if (!starting.Start(this) && ExecutingWorkflow == starting)
                            {
                                ExecutingWorkflow = null;
                                CheckQueue();
                            }
                        }
                        else
                        {
                            Logger.D("All workflows executed.");
                        }
                    }
                    else
                    {
                        Logger.T($"(Workflow running: {ExecutingWorkflow.GetType().Name})");
                    }
                }
            }
        }
    }
}
