/*
 * Defines the Blue variant of the Quik7 MXP RX product, set up like the Black variant but with its
 * own endpoint types and a CodeName. The constructor assigns both Blue endpoints before
 * registering endpoint action handlers. Endpoints lists them only while both keep their Blue
 * types, and Load runs the shared LoadQuick7MXPWorkflow.
 */
using System.Collections.Generic;
using RENNONOR.Core.Products.Endpoints;
using RENNONOR.Core.Products.S700v2.Endpoints;
using RENNONOR.Core.Products.S700v2.Workflows.Quick7MXP;
using RENNONOR.Core.Products.Workflows.InputOutputs;

namespace RENNONOR.Core.Products.S700v2.Quick7MXP
{
    public class Quik7MXPRXBlueProduct : Quik7MXPRXProduct
    {
        private USB_PID _productIdentifier;
        public override USB_PID ProductIdentifier
        {
            get { return _productIdentifier; }
            set { _productIdentifier = value; }
        }

        public override string CodeName => "Quik7 MXP RX Blue";

        public override List<ProductEndpoint> Endpoints
        {
            get
            {
                // A null or differently typed endpoint on either side yields an empty list, never
                // just one endpoint.
                if (!(ApplicationEndpoint is Quik7MXPRXBlueApplicationEndpoint)
                    || !(BootloaderEndpoint is Quik7MXPRXBlueBootloaderEndpoint))
                {
                    return new List<ProductEndpoint>();
                }

                return new List<ProductEndpoint> { ApplicationEndpoint, BootloaderEndpoint };
            }
        }

        public Quik7MXPRXBlueProduct()
        {
            TRC();
            ApplicationEndpoint = new Quik7MXPRXBlueApplicationEndpoint();
            BootloaderEndpoint = new Quik7MXPRXBlueBootloaderEndpoint();

            RegisterEndpointActionHandlers();
        }

        protected override void Load(LoadProductWorkflowInput input)
        {
            WorkflowManager.Run(new LoadQuick7MXPWorkflow(input));
        }
    }
}
