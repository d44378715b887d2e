/*
 * Workflow input naming the native platform for a software-update check. The parameterless
 * constructor fills it from the platform recorded in GlobalState, and the other constructor takes
 * the platform explicitly.
 */
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Workflows.InputOutputs;

namespace RENNONOR.Core.Products.Workflows.AppVersion.InputOutputs

{
    //For input
    public class UpdateSWWorkflowInput : WorkflowInput
    {
        /// <summary>
        /// Takes the platform the app is running on.
        /// </summary>
        public UpdateSWWorkflowInput() : this(GlobalState.Instance.PlatformInfo.Platform)
        {
        }

        public UpdateSWWorkflowInput(NATIVE_PLATFORM platform)
        {
            Platform = platform;
        }

        public NATIVE_PLATFORM Platform { get; set; }

        public override string ToString()
        {
            return string.Format("<{0}>: Platform: {1}", GetType().Name, Platform.ToString());
        }

    }
}
