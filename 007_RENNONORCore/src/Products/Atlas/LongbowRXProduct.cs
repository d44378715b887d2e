/*
 * Describes the receiver side of the Longbow product: its identifiers, its two endpoints and how
 * it starts loading. It runs the same LoadLongbowWorkflow as the TX product. It does not override
 * OnWorkflowFinished or RestoreDefaults, so finishing the load and restoring defaults follow the
 * code it inherits from AtlasProduct.
 */
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Atlas.Listeners;
using RENNONOR.Core.Products.Atlas.Settings;
using RENNONOR.Core.Products.Endpoints;
using RENNONOR.Core.Products.Events;
using RENNONOR.Core.Products.IOMessages;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.InputOutputs;
using RENNONOR.Core.Utilities;

namespace RENNONOR.Core.Products.Atlas
{
    public class LongbowRXProduct : AtlasProduct
    {
        public override USB_PID ProductIdentifier
        {
            get
            {
                return USB_PID.LONGBOW_RX_APP;
            }
        }

        public override string CodeName
        {
            get
            {
                return "Longbow RX";
            }
        }

        public override string MarketingName
        {
            get
            {
                return "Elite Atlas Aero HS";
            }
        }

        public override string ConsoleName
        {
            get
            {
                return "UNDEFINED";
            }
        }

        /// <summary>
        /// RegisterEndpointActionHandlers is called only after both endpoints have been assigned.
        /// </summary>
        public LongbowRXProduct()
        {
            Logger.T();

            ApplicationEndpoint = new Endpoints.LongbowRXApplicationEndpoint();
            BootloaderEndpoint = new Endpoints.LongbowRXBootloaderEndpoint();

            RegisterEndpointActionHandlers();
        }

        protected override void Load(LoadProductWorkflowInput input)
        {
            WorkflowManager.Run(new Workflows.LoadLongbowWorkflow(input));
        }
    }
}
