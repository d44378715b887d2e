/*
 * Represents the Flagship TX device as a Product: it exposes its USB product identifier and names,
 * wires the TX application and bootloader endpoints, and starts the Flagship LoadWorkflow and
 * UpdateWorkflow. It keeps the base class's handling of workflow results, unlike the RX product,
 * which starts an update when its load finishes.
 */
using RENNONOR.Core.Products.Settings;
using Xamarin.Forms;
using RENNONOR.Core.Platform;
using System.IO.Compression;
using RENNONOR.Core.Products.Endpoints;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.InputOutputs;
using RENNONOR.Core.Products.Workflows.InputOutputs.FWUpdate;
using RENNONOR.Core.Products.Workflows.Tasks;
using RENNONOR.Core.Products.Workflows.Tasks.Update;
using RENNONOR.Core.Products.Flagship.Workflows;
using RENNONOR.Core.Products.Flagship.Endpoints;

namespace RENNONOR.Core.Products.Flagship
{
    public class FlagshipTXProduct : Product
    {
        public override USB_PID ProductIdentifier { get { return USB_PID.FLAGSHIP_TX_APP; } }

        public override string CodeName => "Flagship TX";

        public override string MarketingName => "Syn Max Air";

        public override string ConsoleName => "N/A";

        public FlagshipTXProduct()
        {
            Logger.T();
            ApplicationEndpoint = new FlagshipTXApplicationEndpoint();
            BootloaderEndpoint = new FlagshipTXBootloaderEndpoint();
            RegisterEndpointActionHandlers();
        }

        protected override void Load(LoadProductWorkflowInput input)
        {
            WorkflowManager.Run(new LoadWorkflow(input));
        }

        protected override void UpdateFirmware(UpdateFWWorkflowInput input)
        {
            // As on the RX side, settings polling is stopped before the update starts; the same
            // UpdateWorkflow drives both the TX and the RX device.
            StopPollSettingsTimer();
            WorkflowManager.Run(new Workflows.Update.UpdateWorkflow(input));
        }
    }
}
