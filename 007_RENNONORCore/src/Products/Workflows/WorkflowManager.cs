/*
 * Runs queued workflows one at a time. Run adds a workflow, and CheckQueue starts the head of the
 * queue whenever RunningWorkflow is empty. The running workflow reports back through the
 * OnWorkflow methods, which raise the matching events. Each finished, canceled or failed callback
 * clears RunningWorkflow and calls CheckQueue so the next workflow starts. Methods touching both
 * the queue and the running slot take the queue lock before the running-workflow lock, and C#
 * locks are reentrant, so a workflow that starts and ends synchronously inside CheckQueue can call
 * back in on the same thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENNONOR.Core.Products.Workflows.EventArgs;
using RENNONOR.Core.Products.Workflows.Tasks;
using RENNONOR.Core.Products.Workflows.InputOutputs;

namespace RENNONOR.Core.Products.Workflows
{
    public class WorkflowManager : IWorkflowManager
    {
        #region Properties

        /// <summary>
        /// Holds only workflows not yet started; CheckQueue dequeues a workflow as it becomes
        /// RunningWorkflow.
        /// </summary>
        public Queue<Workflow> WorkflowQueue { get; private set; }

        public Workflow RunningWorkflow { get; private set; }

        #endregion

        #region Events
        public event EventHandler<WorkflowStartedEventArgs> Started;

        public event EventHandler<WorkflowProgressEventArgs> Progress;

        public event EventHandler<WorkflowFinishedEventArgs> Finished;

        public event EventHandler<WorkflowCanceledEventArgs> Canceled;

        public event EventHandler<WorkflowFailedEventArgs> Failed;

        public event EventHandler<WorkflowPollingFailedEventArgs> PollingFailed;

        #endregion

        #region Locks

        /// <summary>
        /// Every method that takes both locks takes this one first, so two threads never hold them
        /// in opposite order.
        /// </summary>
        readonly object LOCK_WorkflowQueue = new object();

        readonly object LOCK_RunningWorkflow = new object();

        #endregion

        #region Constructors

        public WorkflowManager()
        {
            WorkflowQueue = new Queue<Workflow>();
            RunningWorkflow = null;
        }

        #endregion

        #region Operations

        public bool Run(Workflow workflow)
        {
            lock (LOCK_WorkflowQueue)
            {
                // The running workflow has already left the queue, so it passes this check and can
                // be queued again.
                if (!WorkflowQueue.Contains(workflow))
                {
                    WorkflowQueue.Enqueue(workflow);

                    Logger.I($"Queueing workflow '{workflow.GetType().Name}'...");
                    // Starts the workflow at once on the caller's thread when nothing else is
                    // running.
                    CheckQueue();

                    // The workflow successfully entered the queue.
                    return true;
                }
                // The workflow is already in the queue.
                return false;
            }
        }

        /// <summary>
        /// Only queued workflows are matched; the running one is not in WorkflowQueue, so this
        /// returns false for it.
        /// </summary>
        public bool Cancel(Workflow workflow)
        {
            lock (LOCK_WorkflowQueue)
            {
                foreach (Workflow w in WorkflowQueue)
                {
                    if (w == workflow)
                    {
                        w.Cancel();
                        // Queue has no removal by item, so the queue is rebuilt in order without
                        // this workflow; returning straight away ends the loop over the old queue.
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

                lock (LOCK_RunningWorkflow)
                {
                    if (RunningWorkflow != null)
                    {
                        Logger.I("*** Cancelling RunningWorkflow... ***");

                        // assuming the workflow is 'cancel-able', this will cancel it before our onFinished() code can run
                        if (!RunningWorkflow.Cancel())
                        {
                            Logger.I("(Cancellation failed.)");
                        }
                        // Cleared whether or not cancellation succeeded; a later callback from
                        // that workflow then fails the RunningWorkflow == workflow checks and
                        // leaves the slot alone.
                        RunningWorkflow = null;
                    }
                }
            }
        }

        #endregion

        #region on Events

        /// <summary>
        /// Started and Progress take no lock; they only raise events.
        /// </summary>
        public void OnWorkflowStarted(Workflow workflow)
        {
            Logger.T();
            WorkflowStartedEventArgs e = new WorkflowStartedEventArgs(workflow, workflow.Input);

            Started?.Invoke(this, e);
        }

        public void OnWorkflowProgress(Workflow workflow, WorkflowTask currentTask, float overallProgress)
        {
            Logger.T();
            WorkflowProgressEventArgs e = new WorkflowProgressEventArgs(workflow, currentTask, overallProgress);

            Progress?.Invoke(this, e);
        }

        public void OnWorkflowFinished(Workflow workflow, WorkflowOutput output)
        {
            lock (LOCK_WorkflowQueue)
            {
                lock (LOCK_RunningWorkflow)
                {
                    Logger.T();
                    WorkflowFinishedEventArgs e = new WorkflowFinishedEventArgs(workflow, output);

                    // Handlers run inside both locks and before RunningWorkflow is cleared, so a
                    // handler that calls Run on this thread only enqueues; the CheckQueue below
                    // then starts it.
                    Finished?.Invoke(this, e);

                    // The identity check keeps a late callback from a workflow dropped by
                    // ClearQueue from clearing a newer running workflow.
                    if (RunningWorkflow == workflow)
                        RunningWorkflow = null;
                    CheckQueue();
                }
            }
        }

        public void OnWorkflowCanceled(Workflow workflow)
        {
            lock (LOCK_WorkflowQueue)
            {
                lock (LOCK_RunningWorkflow)
                {
                    Logger.T();
                    WorkflowCanceledEventArgs e = new WorkflowCanceledEventArgs(workflow);

                    Canceled?.Invoke(this, e);

                    if (RunningWorkflow == workflow)
                        RunningWorkflow = null;
                    CheckQueue();
                }
            }
        }

        public void OnWorkflowFailed(Workflow workflow, WorkflowTask failedTask, Error error)
        {
            lock (LOCK_WorkflowQueue)
            {
                lock (LOCK_RunningWorkflow)
                {
                    if (failedTask == null)
                    {
                        Logger.W($"workflow: {workflow.GetType().Name}, failedTask: is null, error: {error}");
                    }
                    else
                    {
                        Logger.W($"workflow: {workflow.GetType().Name}, failedTask: {failedTask.GetType().Name}, error: {error}");
                    }

                    if (failedTask != null)
                    {
                        // A task failure with INCONSISTENT_STATE raises PollingFailed before the
                        // general Failed event.
                        if (error.Code == Error.CODE.INCONSISTENT_STATE)
                        {
                            // must exit polling
                            PollingFailed?.Invoke(this, new WorkflowPollingFailedEventArgs(error));
                        }
                    }
                    WorkflowFailedEventArgs e = new WorkflowFailedEventArgs(workflow, failedTask, error);

                    Failed?.Invoke(this, e);

                    if (RunningWorkflow == workflow)
                        RunningWorkflow = null;
                    CheckQueue();
                }
            }
        }

        #endregion

        #region Misc

        void CheckQueue()
        {
            lock (LOCK_WorkflowQueue)
            {
                lock (LOCK_RunningWorkflow)
                {
                    if (RunningWorkflow == null)
                    {
                        if (WorkflowQueue.Count > 0)
                        {
                            string s = "";
                            foreach (var w in WorkflowQueue)
                            {
                                s += $"{w.GetType().Name} ";
                            }
                            Logger.D("Remaining workflows: " + s);

                            RunningWorkflow = WorkflowQueue.Dequeue();
                            Logger.D("Starting workflow: " + RunningWorkflow.GetType().Name);
                            // A Start that returns false sends no terminal callback, so the
                            // workflow is dropped here and the next one is tried.
                            Workflow started = RunningWorkflow;
                            // Start returns false when its task list has one entry or fewer or its
                            // State is not IDLE, as with a workflow that already ran. A workflow
                            // that finishes synchronously inside Start has already cleared
                            // RunningWorkflow and moved the queue on through its callback, which
                            // the equality check detects.
                            if (!started.Start(this) && RunningWorkflow == started)
                            {
                                RunningWorkflow = null;
                                // Tries the next queued workflow; each unstartable workflow in a
                                // row adds one level of recursion.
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
                        Logger.T("(Workflow running: " + RunningWorkflow.GetType().Name + ")");
                    }
                }
            }
        }

        #endregion

    }
}
