using System;
using System.Collections.Generic;
using RENNONOR.Core.Products.Workflows.EventArgs;
using RENNONOR.Core.Products.Workflows.InputOutputs;
using RENNONOR.Core.Products.Workflows.Tasks;

namespace RENNONOR.Core.Products.Workflows
{
    /// <summary>
    /// This interface is in charge of managing the execution of <see cref="Workflow"/>s consisting of <see cref="WorkflowTask"/>s.
    /// </summary>
    public interface IWorkflowManager
    {
        /// <summary>
        /// Getter for the collection of workflows to be executed as a <see cref="Queue{Workflow}"/>
        /// </summary>
        Queue<Workflow> WorkflowQueue { get; }

        /// <summary>
        /// Getter for the workflow that is being executed at the moment by the manager.
        /// </summary>
        Workflow RunningWorkflow { get; }

        /// <summary>
        /// Raised when a workflow starts.
        /// </summary>
        event EventHandler<WorkflowStartedEventArgs> Started;

        /// <summary>
        /// Raised when a workflow reports progress.
        /// </summary>
        event EventHandler<WorkflowProgressEventArgs> Progress;

        /// <summary>
        /// Raised when a workflow finishes.
        /// </summary>
        event EventHandler<WorkflowFinishedEventArgs> Finished;

        /// <summary>
        /// Raised when a workflow is canceled.
        /// </summary>
        event EventHandler<WorkflowCanceledEventArgs> Canceled;

        /// <summary>
        /// Raised when a workflow fails.
        /// </summary>
        event EventHandler<WorkflowFailedEventArgs> Failed;

        /// <summary>
        /// Raised when polling inside a workflow fails.
        /// </summary>
        event EventHandler<WorkflowPollingFailedEventArgs> PollingFailed;

        /// <summary>
        /// This method will run the workflow given in the function parameter. This method's effects will depend on the following states:
        /// 1. If there is not a <see cref="Workflow"/> being executed by the manager, and the parameter workflow is not to be queued,
        /// the method will simply run the workflow, disregarding any other executables set on the queue.
        /// 2. If there is not a <see cref="Workflow"/> being executed by the manager, and the parameter workflow is to be queued,
        /// the method will initiate the <see cref="WorkflowQueue"/> and run the parameter workflow.
        /// 3. If there is a <see cref="Workflow"/> being executed by the manager, and the parameter workflow is to be queued,
        /// the parameter workflow will be placed at the end of the queue.
        /// 4. If there is a <see cref="Workflow"/> being executed by the manager, and the parameter workflow is not to be queued,
        /// the current workflow being executed gets canceled, the <see cref="WorkflowQueue"/> is destroyed and the parameter workflow is executed.
        /// </summary>
        /// <returns></returns>
        bool Run(Workflow workflow);

        /// <summary>
        /// This method will destroy the workflow given in the function parameter from the <see cref="WorkflowQueue"/>. This method's effects will depend on the following states. The method determines whether the workflow is the one being executed:
        /// 1. If the workflow to destroy is the workflow being executed, then the cancel procedure will be triggered on <see cref="WorkflowTask"/> level.<br />
        /// This method will cause the cancellation of the currently executed workflow.
        /// 2. If the workflow to destroy is not the workflow being executed, then the workflow parameter will be removed from the <see cref="WorkflowQueue"/>.<br />
        /// This method will cause the removal of the parameter workflow from the queue.
        /// </summary>
        /// <returns></returns>
        bool Cancel(Workflow workflow);

        /// <summary>
        /// This method will destroy the queue. The queue takes the meaning of the conjoint of the <see cref="Workflow"/>s to run by the manager.
        /// </summary>
        void ClearQueue();

        /// <summary>
        /// Triggered when the manager starts loading the workflow
        /// </summary>
        /// <param name="workflow">workflow that started it's loading lifecycle</param>
        void OnWorkflowStarted(Workflow workflow);

        /// <summary>
        /// Triggered on progress change.
        /// </summary>
        /// <param name="workflow">workflow that attempted to change it's progress</param>
        /// <param name="task">Last executed task that triggered the progress</param>
        /// <param name="overallProgress">new workflow progress</param>
        void OnWorkflowProgress(Workflow workflow, WorkflowTask currentTask, float overallProgress);

        /// <summary>
        /// Triggered when the manager finished loading the workflow without errors.
        /// </summary>
        /// <param name="workflow">workflow that triggered the callback</param>
        /// <param name="output">output of the last executed task</param>
        void OnWorkflowFinished(Workflow workflow, WorkflowOutput output);

        /// <summary>
        /// Triggered when the manager cancel's the workflow loading
        /// </summary>
        /// <param name="workflow">workflow that triggered the callback</param>
        void OnWorkflowCanceled(Workflow workflow);

        /// <summary>
        /// Triggered when the manager encountered an error on any of the tasks inside it.
        /// </summary>
        /// <param name="workflow">current workflow that triggered the error</param>
        /// <param name="failedTask">task responsible for the error</param>
        void OnWorkflowFailed(Workflow workflow, WorkflowTask failedTask, Error error);
    }
}
