/*
 * Transmitter-side counterpart of the HaloP receiver product, with its own USB identifiers and
 * endpoints, that also changes failure handling. A failed LoadWorkflow is reported through
 * OnLoadFailed with forUpdateRetry false, while failures of any other workflow go to the base
 * handler.
 */
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Halo.Endpoints.HaloP;
using static RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;
using RENNONOR.Core.Products.Halo.Listeners;
using RENNONOR.Core.Products.Halo.Settings;
using RENNONOR.Core.Products.Halo.Workflows;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.Tasks;
using RENNONOR.Core.Utilities;

namespace RENNONOR.Core.Products.Halo.HaloP {
    public class HaloPTXProduct : HaloPProduct {
        public override USB_PID ProductIdentifier {
            get { return USB_PID.HALOP_TX_PC_APP; }
        }


        public override USB_PID BootloaderIdentifier {
            get { return USB_PID.HALOP_TX_PC_BOOTLOADER; }
        }


        public override string CodeName {
            get { return "Halo P TX"; }
        }


        public override string MarketingName {
            get { return "Stealth™ Pro"; }
        }


        public override string ConsoleName {
            get { return "PlayStation"; }
        }


        public HaloPTXProduct() {
            Logger.T();

            ApplicationEndpoint = new HaloPTXApplicationEndpoint();
            BootloaderEndpoint = new HaloPTXBootloaderEndpoint();
            this.RegisterEndpointActionHandlers();
        }

        #region Overrides
        /// <summary>
        /// Logs every failure, then branches on the workflow type; only LoadWorkflow failures skip
        /// the base handler.
        /// </summary>
        protected override void OnWorkflowFailed(Workflow workflow, WorkflowTask failedTask, Error error) {
            Logger.I($"workflow: {workflow.GetType().Name}, failedTask: {failedTask}, error: {error}");

            if(workflow is LoadWorkflow) {
                OnLoadFailed(error, false);
            }
            else {
                base.OnWorkflowFailed(workflow, failedTask, error);
            }
        }

        /// <summary>
        /// Raises LoadFailed with the given arguments when it has subscribers. It does not call the
        /// base implementation, so nothing else happens on a load failure here.
        /// </summary>
        protected override void OnLoadFailed(Error error, bool forUpdateRetry) {
            LoadFailed?.Invoke(this, error, forUpdateRetry);
        }
        #endregion//Overrides
    }
}
