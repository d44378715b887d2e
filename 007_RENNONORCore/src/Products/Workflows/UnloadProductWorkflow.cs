/*
 * Disconnects a product's application endpoint and returns an output that holds only the product.
 * The disconnect task is created in the constructor rather than in CreateTasks. It is the root's
 * only child and is marked not required.
 */
using RENNONOR.Core.Products.Workflows.InputOutputs;
using RENNONOR.Core.Products.Workflows.Tasks;

namespace RENNONOR.Core.Products.Workflows
{
    public class UnloadProductWorkflow : Workflow
    {
        protected DisconnectEndpointTask DisconnectEndpointTask { get; set; }

        public UnloadProductWorkflow(UnloadProductWorkflowInput input) : base(input)
        {
            DisconnectEndpointTask = new DisconnectEndpointTask();
        }

        protected override void CreateTasks()
        {
            base.CreateTasks();
        }

        protected override void ConfigureTasks()
        {
            base.ConfigureTasks();
            var input = (UnloadProductWorkflowInput)Input;
            DisconnectEndpointTask.StaticInput["endpoint"] = input.Product.ApplicationEndpoint;
            DisconnectEndpointTask.Required = false;
        }

        protected override void CreateGraph()
        {
            RootTask.AddChild(DisconnectEndpointTask);
        }

        /// <summary>
        /// Nothing from the disconnect task is read here; the output is built from the input
        /// product alone.
        /// </summary>
        protected override WorkflowOutput FinalOutput()
        {
            Logger.T("");
            return new UnloadProductWorkflowOutput(((UnloadProductWorkflowInput)Input).Product);
        }
    }
}
