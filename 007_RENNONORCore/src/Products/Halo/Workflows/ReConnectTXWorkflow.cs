using RENNONOR.Core.Products.Halo.Settings.NBand;
using RENNONOR.Core.Products.Halo.Workflows.InputOutputs.NBands;
using RENNONOR.Core.Products.Halo.Workflows.Tasks.NBands;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.InputOutputs;
using RENNONOR.Core.Products.Workflows.Tasks;

namespace RENNONOR.Core.Products.Halo.Workflows
{
    /// <summary>
    /// Runs when the TX comes back from DISCONNECTED: makes sure the unit's endpoint is connected,
    /// then reads the game N-band EQ again (saved presets and active curve), since the headset may
    /// have changed it meanwhile. The readback is marked POLL so HaloProduct replaces its cache.
    /// </summary>
    public class ReConnectTXWorkflow : Workflow
    {
        protected ConnectEndpointTask ConnectEndpointTask { get; set; }
        protected GetGameNBandSettingsTask GetGameNBandSettingsTask { get; set; }

        public ReConnectTXWorkflow(ReConnectTXWorkflowInput input) : base(input)
        {
        }

        protected override void CreateTasks()
        {
            ConnectEndpointTask = new ConnectEndpointTask();
            GetGameNBandSettingsTask = new GetGameNBandSettingsTask();
        }

        protected override void ConfigureTasks()
        {
            var product = ((ReConnectTXWorkflowInput)Input).Product;
            ConnectEndpointTask.StaticInput["endpoint"] = product.ConnectedEndpoint ?? product.ApplicationEndpoint;
            GetGameNBandSettingsTask.StaticInput["product"] = product;
        }

        protected override void CreateGraph()
        {
            RootTask.AddChild(GetGameNBandSettingsTask);
            GetGameNBandSettingsTask.AddChild(ConnectEndpointTask);
        }

        protected override WorkflowOutput FinalOutput()
        {
            var readback = GetGameNBandSettingsTask.Output.ContainsKey(WORKFLOW_KEY.NBAND_GAME_SETTINGS)
                ? (GameNBandEQSetting)GetGameNBandSettingsTask.Output[WORKFLOW_KEY.NBAND_GAME_SETTINGS]
                : null;
            if (readback != null)
            {
                readback.EQOrigin = NBandEQSetting.EQ_ORIGIN.POLL;
            }

            return new ReConnectTXWorkflowOutput(((ReConnectTXWorkflowInput)Input).Product, readback);
        }
    }
}
