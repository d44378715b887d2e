/*
 * Updates Air Chatty firmware through a chain of three tasks. The root's child is the OTAer task,
 * whose child is the image parse task, whose child is the image download task. Every task receives
 * the product, and the OTAer task also receives the first device of the product's application
 * endpoint.
 */
using RENNONOR.Core.Products.Air.Workflows.Tasks.Update;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.InputOutputs;
using RENNONOR.Core.Products.Workflows.InputOutputs.FWUpdate;
using RENNONOR.Core.Products.Workflows.Update.Tasks;

namespace RENNONOR.Core.Products.Air.Workflows.Update
{
    public class UpdateAirChattyWorkflow : Workflow
    {
        protected DownloadImageTask DownloadImageTask { get; set; }
        protected ParseImageTask ParseImageTask { get; set; }
        private RunOTAerTask RunOTAerTask { get; set; }

        /// <summary>
        /// Accepts any WorkflowInput, but ConfigureTasks and FinalOutput cast it to
        /// UpdateFWWorkflowInput, so a caller must pass that type.
        /// </summary>
        public UpdateAirChattyWorkflow(WorkflowInput input) : base(input)
        {

        }

        protected override void CreateTasks()
        {
            base.CreateTasks();

            DownloadImageTask = new DownloadImageTask();
            ParseImageTask = new ParseImageTask();
            RunOTAerTask = new RunOTAerTask();
        }

        protected override void ConfigureTasks()
        {
            base.ConfigureTasks();

            AirChattyProduct product = (AirChattyProduct)((UpdateFWWorkflowInput)Input).Product;

            DownloadImageTask.StaticInput["product"] = product;
            ParseImageTask.StaticInput["product"] = product;

            RunOTAerTask.StaticInput["product"] = product;
            // Requires the application endpoint to list at least one device.
            RunOTAerTask.StaticInput["primaryAWDevice"] = product.ApplicationEndpoint.Devices[0];
        }

        protected override void CreateGraph()
        {
            RootTask.AddChild(RunOTAerTask);
            RunOTAerTask.AddChild(ParseImageTask);
            ParseImageTask.AddChild(DownloadImageTask);
        }

        protected override WorkflowOutput FinalOutput()
        {
            Logger.T();

            // The output carries only the product; no task result is copied into it.
            return new UpdateFWWorkflowOutput(((UpdateFWWorkflowInput)Input).Product);
        }
    }
}
