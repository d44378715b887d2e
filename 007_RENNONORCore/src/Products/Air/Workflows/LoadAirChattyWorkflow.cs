/*
 * Loads an Air Chatty product by adding an MCU version query and a battery level read to the
 * generic load workflow. CreateTasks and ConfigureTasks add these two tasks to the ones the base
 * creates and give every task the product; the product's application endpoint goes to the connect
 * and battery tasks. CreateGraph links the five tasks into one chain under the root. FinalOutput
 * copies the MCU version and the battery setting from task outputs into the base output, logging a
 * warning for each one that is missing.
 */
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Air.Workflows.Tasks;
using RENNONOR.Core.Products.Air.Endpoints;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.InputOutputs;

namespace RENNONOR.Core.Products.Air.Workflows
{
    public class LoadAirChattyWorkflow : LoadProductWorkflow
    {
        protected GetMCUVersionTask GetMCUVersionTask { get; set; }
        protected GetAirChattyBatteryLevelTask GetChattyBatteryLevelTask { get; set; }

        public LoadAirChattyWorkflow(LoadProductWorkflowInput input) : base(input)
        {
        }

        protected override void CreateTasks()
        {
            // Must run first: ConnectEndpointTask and the two firmware tasks used below come from
            // the base and are not created here.
            base.CreateTasks();

            GetMCUVersionTask = new GetMCUVersionTask();
            GetChattyBatteryLevelTask = new GetAirChattyBatteryLevelTask();
        }

        protected override void ConfigureTasks()
        {
            base.ConfigureTasks();

            AirChattyProduct product = (AirChattyProduct)((LoadProductWorkflowInput)Input).Product;
            var endpoint = product.ApplicationEndpoint;
            // The connect and battery tasks both use the application endpoint.
            ConnectEndpointTask.StaticInput["endpoint"] = endpoint;

            GetMCUVersionTask.StaticInput["product"] = product;

            GetLatestFWVersionTask.StaticInput["product"] = product;
            GetFWReleaseNotesTask.StaticInput["product"] = product;

            GetChattyBatteryLevelTask.StaticInput["product"] = product;
            GetChattyBatteryLevelTask.StaticInput["endpoint"] = endpoint;

            // The firmware version and release-notes lookups are the only tasks this class marks
            // as not required.
            GetLatestFWVersionTask.Required = false;
            GetFWReleaseNotesTask.Required = false;
        }

        protected override void CreateGraph()
        {
            // Each task becomes the child of the previous one, giving a single chain from the
            // release notes task down to ConnectEndpointTask.
            RootTask.AddChild(GetFWReleaseNotesTask);
            GetFWReleaseNotesTask.AddChild(GetLatestFWVersionTask);
            GetLatestFWVersionTask.AddChild(GetChattyBatteryLevelTask);
            GetChattyBatteryLevelTask.AddChild(GetMCUVersionTask);
            GetMCUVersionTask.AddChild(ConnectEndpointTask);
        }

        protected override WorkflowOutput FinalOutput()
        {
            Logger.T();

            // Starts from the base output and adds to it. When a task result is missing, that
            // field keeps whatever the base set, and a warning is logged.
            var output = (LoadProductWorkflowOutput)base.FinalOutput();

            // add Running FW Version
            if (GetMCUVersionTask.Output != null && GetMCUVersionTask.Output.ContainsKey("runningMCUVersion"))
            {
                output.RunningFWVersion = (Products.Version)GetMCUVersionTask.Output["runningMCUVersion"];
            }
            else
            {
                Logger.W($"GetMCUVersionTask does not contain key: 'runningMCUVersion'");
            }


            // get battery level
            if (GetChattyBatteryLevelTask.Output != null && GetChattyBatteryLevelTask.Output.ContainsKey("setting"))
            {
                var setting = (ProductSetting)GetChattyBatteryLevelTask.Output["setting"];
                // Marked as coming from a load before it is added to the settings list.
                setting.Origin = ProductSetting.ORIGIN.LOAD;
                output.Settings.Add(setting);
            }
            else
            {
                Logger.W($"GetChattyBatteryLevelTask does not contain key: 'setting'");
            }

            return output;
        }
    }
}
