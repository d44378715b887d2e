/*
 * Defines the Black variant of the Quik7 MXP RX product, which owns one application endpoint and
 * one bootloader endpoint of its Black types. The constructor creates both endpoints and then
 * registers endpoint action handlers. Endpoints exposes the pair only while both still hold their
 * Black types. Loading goes to the shared LoadQuick7MXPWorkflow through WorkflowManager, and
 * OnLoaded logs the hardware type before passing every argument unchanged to the base.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using RENNONOR.Core.Products.Endpoints;
using RENNONOR.Core.Products.S700v2.Endpoints;
using RENNONOR.Core.Products.S700v2.Workflows.Quick7MXP;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Workflows.InputOutputs;

namespace RENNONOR.Core.Products.S700v2.Quick7MXP
{
    public class Quik7MXPRXBlackProduct : Quik7MXPRXProduct
    {
        private USB_PID _productIdentifier;
        public override USB_PID ProductIdentifier
        {
            get { return _productIdentifier; }
            set { _productIdentifier = value; }
        }

        public override List<ProductEndpoint> Endpoints
        {
            get
            {
                // If either endpoint is null or has been replaced by another type, an empty list
                // is returned rather than a partial one.
                if (!(ApplicationEndpoint is Quik7MXPRXBlackApplicationEndpoint)
                    || !(BootloaderEndpoint is Quik7MXPRXBlackBootloaderEndpoint))
                {
                    return new List<ProductEndpoint>();
                }

                return new List<ProductEndpoint> {ApplicationEndpoint, BootloaderEndpoint};
            }
        }

        public Quik7MXPRXBlackProduct()
        {
            TRC();
            ApplicationEndpoint = new Quik7MXPRXBlackApplicationEndpoint();
            BootloaderEndpoint = new Quik7MXPRXBlackBootloaderEndpoint();

            RegisterEndpointActionHandlers();
        }

        protected override void OnLoaded(HashSet<ProductSetting> settings,
                                         Version runningFWVersion,
                                         Version latestFWVersion,
                                         FW_RELEASE_PRIORITY fwReleasePriority,
                                         ReleaseNotes fwReleaseNotes,
                                         bool forUpdateRetry)
        {
            // Logged before the base call, so it shows HardwareType as it stands on entry.
            DBG($@"Running: {GetType().Name} hardware is {HardwareType}");

            base.OnLoaded(settings, runningFWVersion, latestFWVersion, fwReleasePriority, fwReleaseNotes, forUpdateRetry);
        }

        protected override void Load(LoadProductWorkflowInput input)
        {
            WorkflowManager.Run(new LoadQuick7MXPWorkflow(input));
        }
    }
}
