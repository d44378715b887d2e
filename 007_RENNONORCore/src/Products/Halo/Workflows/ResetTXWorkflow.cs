using RENNONOR.Core.Products.Halo.Workflows.InputOutputs;
using RENNONOR.Core.Products.Halo.Workflows.Tasks;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.InputOutputs;

namespace RENNONOR.Core.Products.Halo.Workflows
{
    /// <summary>
    /// Sends the reset command to the connected unit (ResetTXTask finishes whether or not it is
    /// answered). There is no output; HaloProduct unloads when it sees this workflow finish.
    /// </summary>
    public class ResetTXWorkflow : Workflow
    {
        protected ResetTXTask ResetTXTask { get; set; }

        public ResetTXWorkflow(ResetTXWorkflowInput input) : base(input)
        {
        }

        protected override void CreateTasks()
        {
            ResetTXTask = new ResetTXTask();
        }

        protected override void ConfigureTasks()
        {
            ResetTXTask.StaticInput["product"] = ((ResetTXWorkflowInput)Input).Product;
        }

        protected override void CreateGraph()
        {
            RootTask.AddChild(ResetTXTask);
        }

        protected override WorkflowOutput FinalOutput()
        {
            return null;
        }
    }
}
