/*
 * Builds the Air Pearl firmware-update workflow from six tasks. CreateTasks instantiates them, and
 * ConfigureTasks hands every task the product from the UpdateFWWorkflowInput. CreateGraph links
 * them in one straight chain under RootTask: RunOTAer, GetLeftRight, ConnectOtherEndpoint,
 * EnableSecondaryDeviceAdvertising, ParseImage, DownloadImage. FinalOutput wraps the same product
 * in an UpdateFWWorkflowOutput.
 */
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.InputOutputs;
using RENNONOR.Core.Products.Workflows.InputOutputs.FWUpdate;
using RENNONOR.Core.Products.Workflows.Tasks;
using RENNONOR.Core.Products.Workflows.Update.Tasks;
using RENNONOR.Core.Products.Air.Workflows.Tasks.Update;

namespace RENNONOR.Core.Products.Air.Workflows.Update
{
    public class UpdateAirPearlWorkflow : Workflow
    {
        /// <summary>
        /// These task properties are null until CreateTasks runs, so ConfigureTasks and CreateGraph
        /// depend on it having run first.
        /// </summary>
        protected DownloadImageTask DownloadImageTask { get; set; } // DownloadImageTask

        protected ParseImageTask ParseImageTask { get; set; } // ParseImageTask

        private EnableSecondaryDeviceAdvertisingTask EnableSecondaryDeviceAdvertisingTask { get; set; } // EnableSecondaryDeviceAdvertisingTask

        private ConnectOtherEndpointTask ConnectOtherEndpointTask { get; set; } // ConnectOtherEndpointTask

        private GetLeftRightTask GetLeftRightTask { get; set; } // GetLeftRightTask

        private RunOTAerTask RunOTAerTask { get; set; } // RunOTAerTask

        public UpdateAirPearlWorkflow(WorkflowInput input) : base(input)
        {
            
        }

        protected override void CreateTasks()
        {
            DownloadImageTask = new DownloadImageTask();
            ParseImageTask = new ParseImageTask();
            EnableSecondaryDeviceAdvertisingTask = new EnableSecondaryDeviceAdvertisingTask();
            ConnectOtherEndpointTask = new ConnectOtherEndpointTask();
            GetLeftRightTask = new GetLeftRightTask();
            RunOTAerTask = new RunOTAerTask();
        }

        protected override void ConfigureTasks()
        {
            // Input must be an UpdateFWWorkflowInput whose Product is an AirPearlProduct.
            // Otherwise the as-casts give null and the accesses below throw.
            var updateInput = Input as UpdateFWWorkflowInput;
            var product = updateInput.Product as AirPearlProduct;

            DownloadImageTask.StaticInput["product"] = product;
            ParseImageTask.StaticInput["product"] = product;
            EnableSecondaryDeviceAdvertisingTask.StaticInput["product"] = product;
            ConnectOtherEndpointTask.StaticInput["product"] = product;
            GetLeftRightTask.StaticInput["product"] = product;
            // GetLeftRightTask is the only task that also gets an endpoint, the product's
            // Endpoint1.
            GetLeftRightTask.StaticInput["endpoint"] = product.Endpoint1;
            RunOTAerTask.StaticInput["product"] = product;
        }

        protected override void CreateGraph()
        {
            // Each task is the single child of the one before it, so the graph has no branches.
            RootTask.AddChild(RunOTAerTask);
            RunOTAerTask.AddChild(GetLeftRightTask);
	        GetLeftRightTask.AddChild(ConnectOtherEndpointTask);
            ConnectOtherEndpointTask.AddChild(EnableSecondaryDeviceAdvertisingTask);
            EnableSecondaryDeviceAdvertisingTask.AddChild(ParseImageTask);
            ParseImageTask.AddChild(DownloadImageTask);
        }

        protected override WorkflowOutput FinalOutput()
        {
            Logger.T("finalOutput....");
            // The product is read from Input again rather than from any task output.
            return new UpdateFWWorkflowOutput((Input as UpdateFWWorkflowInput).Product);
        }
    }
}
