/*
 * Loads an Air Pearl product by adding firmware, connection check, battery, button-function,
 * audio-preset and game-mode tasks to the generic load workflow. ConfigureTasks picks one of the
 * product's two endpoints and passes it, together with the product, to the tasks that read from
 * the device. CreateGraph hangs five branches off the root, and only one of them reaches
 * VerifyGRSConnectedTask and ConnectEndpointTask. FinalOutput takes one of two paths depending on
 * product.IsFirmwareMP. One path uses a fixed version, release note and priority plus the battery
 * setting. The other uses the MCU-reported version plus up to four settings read from task
 * outputs.
 */
using System.Collections.Generic;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Air.Endpoints;
using RENNONOR.Core.Products.Air.Workflows.Tasks;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.InputOutputs;
using RENNONOR.Core.Products.Workflows.Tasks;

namespace RENNONOR.Core.Products.Air.Workflows
{
    public class LoadAirPearlWorkflow : LoadProductWorkflow
    {
        protected VerifyGRSConnectedTask VerifyGRSConnectedTask { get; set; }
        protected GetMCUVersionTask GetMCUVersionTask { get; set; }
        protected GetBatteryLevelsTask GetBatteryLevelTask { get; set; }
        protected GetButtonFunctionsTask GetButtonFunctionsTask { get; set; }
        protected SanitizeButtonFunctionsTask SanitizeButtonFunctionsTask { get; set; }
        protected GetAudioPresetTask GetAudioPresetTask { get; set; }
        protected GetGameModeEnabledTask GetGameModeEnabledTask { get; set; }

        public LoadAirPearlWorkflow(LoadProductWorkflowInput input) : base(input)
        {
        }

        protected override void CreateTasks()
        {
            base.CreateTasks();

            VerifyGRSConnectedTask = new VerifyGRSConnectedTask();
            GetMCUVersionTask = new GetMCUVersionTask();
            // Assigned after base.CreateTasks, so this instance is the one configured and linked
            // below.
            GetLatestFWVersionTask = new GetLatestFWVersionTask();
            GetButtonFunctionsTask = new GetButtonFunctionsTask();
            GetBatteryLevelTask = new GetBatteryLevelsTask();
            SanitizeButtonFunctionsTask = new SanitizeButtonFunctionsTask();
            GetAudioPresetTask = new GetAudioPresetTask();
            GetGameModeEnabledTask = new GetGameModeEnabledTask();
        }
        protected override void ConfigureTasks()
        {
            base.ConfigureTasks();

            AirPearlProduct product = (AirPearlProduct)((LoadProductWorkflowInput)Input).Product;
            // Uses Endpoint1 when it is disconnected and Endpoint2 otherwise. For example, if
            // Endpoint1 is connected, Endpoint2 is chosen whatever its own state.
            var endpoint = product.Endpoint1.ConnectionState == CONNECTION_STATE.DISCONNECTED ? product.Endpoint1 : product.Endpoint2;
            ConnectEndpointTask.StaticInput["endpoint"] = endpoint;

            // VerifyGRSConnectedTask, GetMCUVersionTask, SanitizeButtonFunctionsTask and the two
            // firmware tasks receive only the product, not the endpoint.
            VerifyGRSConnectedTask.StaticInput["product"] = product;

            GetMCUVersionTask.StaticInput["product"] = product;

            GetLatestFWVersionTask.StaticInput["product"] = product;
            GetFWReleaseNotesTask.StaticInput["product"] = product;

            GetButtonFunctionsTask.StaticInput["product"] = product;
            GetButtonFunctionsTask.StaticInput["endpoint"] = endpoint;

            GetBatteryLevelTask.StaticInput["product"] = product;
            GetBatteryLevelTask.StaticInput["endpoint"] = endpoint;

            SanitizeButtonFunctionsTask.StaticInput["product"] = product;

            GetAudioPresetTask.StaticInput["product"] = product;
            GetAudioPresetTask.StaticInput["endpoint"] = endpoint;

            GetGameModeEnabledTask.StaticInput["product"] = product;
            GetGameModeEnabledTask.StaticInput["endpoint"] = endpoint;

            // The firmware lookups are the only tasks this class marks as not required.
            GetLatestFWVersionTask.Required = false;
            GetFWReleaseNotesTask.Required = false;
        }

        protected override void CreateGraph()
        {
            RootTask.AddChild(GetFWReleaseNotesTask);
            GetFWReleaseNotesTask.AddChild(GetLatestFWVersionTask);

            // The sanitize task sits above the button-function read, and FinalOutput takes the
            // button setting from the sanitize task's output rather than from the read.
            RootTask.AddChild(SanitizeButtonFunctionsTask);
            SanitizeButtonFunctionsTask.AddChild(GetButtonFunctionsTask);

            // The battery, audio preset and game mode tasks hang directly off the root and have no
            // children.
            RootTask.AddChild(GetBatteryLevelTask);

            RootTask.AddChild(GetAudioPresetTask);

            RootTask.AddChild(GetGameModeEnabledTask);

            // Only this branch continues through the GRS check down to ConnectEndpointTask.
            GetLatestFWVersionTask.AddChild(GetMCUVersionTask);
            GetMCUVersionTask.AddChild(VerifyGRSConnectedTask);
            VerifyGRSConnectedTask.AddChild(ConnectEndpointTask);
        }

        protected override WorkflowOutput FinalOutput()
        {
            Logger.T();

            AirPearlProduct product = (AirPearlProduct)((LoadProductWorkflowInput)Input).Product;
            var output = (LoadProductWorkflowOutput)base.FinalOutput();

            // In this branch, the version, release notes and priority are set after
            // base.FinalOutput and replace whatever it put there; only the battery setting is read
            // from a task.
            if (product.IsFirmwareMP)
            {
                // Product should not have any FW version, so update it here
                Products.Version version = new Products.Version();
                // Builds version 0.1.15 from fixed parts.
                version.MajorVersion = 0;
                version.MinorVersion = 1;
                version.ReleaseVersion = 15;
                output.RunningFWVersion = version;

                // Release notes
                ReleaseNotes releaseNotes = new ReleaseNotes();
                releaseNotes.ReleaseTextNote = "Adds support for Audio Hub mobile app.";
                output.FWReleaseNotes = releaseNotes;

                // Release priority
                FW_RELEASE_PRIORITY priority = FW_RELEASE_PRIORITY.CRITICAL;
                output.FWReleasePriority = priority;

                if (GetBatteryLevelTask.Output != null && GetBatteryLevelTask.Output.ContainsKey("setting"))
                {
                    var setting = (ProductSetting)GetBatteryLevelTask.Output["setting"];
                    setting.Origin = ProductSetting.ORIGIN.LOAD;
                    output.Settings.Add(setting);
                }
                else
                {
                    Logger.W($"GetBatteryLevelTask output is null or doesn't contain key: 'setting'");
                }
            }
            else
            {
                // add Running FW Version
                if (GetMCUVersionTask.Output != null && GetMCUVersionTask.Output.ContainsKey("runningMCUVersion"))
                {
                    output.RunningFWVersion = (Products.Version)GetMCUVersionTask.Output["runningMCUVersion"];
                }
                else
                {
                    Logger.W($"GetMCUVersionTask output is null or doesn't contain key: 'runningMCUVersion'");
                }

                // Settings are collected from these four tasks in this order. A task whose output
                // lacks a 'setting' entry is logged and skipped, so output.Settings may gain fewer
                // than four entries.
                var settingsRetrieverTasks = new List<WorkflowTask>() { GetBatteryLevelTask, SanitizeButtonFunctionsTask, GetAudioPresetTask, GetGameModeEnabledTask };
                foreach (var task in settingsRetrieverTasks)
                {
                    if (task.Output != null && task.Output.ContainsKey("setting"))
                    {
                        var setting = (ProductSetting)task.Output["setting"];
                        setting.Origin = ProductSetting.ORIGIN.LOAD;
                        output.Settings.Add(setting);
                    }
                    else
                    {
                        Logger.W($"{task.GetType().Name} output is null or doesn't contain key: 'setting'");
                    }
                }
            }

            return output;
        }
    }
}
