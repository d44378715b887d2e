/*
 * Runs the game mode, audio preset and button function restore tasks for an Air Pearl product and
 * reports the resulting settings. Each of the three get tasks hangs off the root, with the
 * matching restore task as its only child. Every task receives only the product as static input.
 * FinalOutput reads the 'setting' entry from the three get tasks, not from the restore tasks,
 * marks each one as applied and returns them together with the product.
 */
using RENNONOR.Core.Products.Air.Workflows.Tasks;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.InputOutputs;
using RENNONOR.Core.Products.Workflows.Tasks;
using System.Collections.Generic;

namespace RENNONOR.Core.Products.Air.Workflows
{
    public class RestoreAirPearlDefaultsWorkflow : Workflow
    {
        protected RestoreGameModeDefaultsTask RestoreGameModeDefaultsTask { get; set; }
        protected RestoreAudioPresetDefaultsTask RestoreAudioPresetDefaultsTask { get; set; }
        protected RestoreButtonFunctinosDefaultsTask RestoreButtonFunctinosDefaultsTask { get; set; }

        protected GetButtonFunctionsTask GetButtonFunctionsTask { get; set; }
        protected GetAudioPresetTask GetAudioPresetTask { get; set; }
        protected GetGameModeEnabledTask GetGameModeEnabledTask { get; set; }

        public RestoreAirPearlDefaultsWorkflow(RestoreDefaultsWorkflowInput input) : base(input)
        {
        }

        protected override void CreateTasks()
        {
            base.CreateTasks();

            RestoreGameModeDefaultsTask = new RestoreGameModeDefaultsTask();
            RestoreAudioPresetDefaultsTask = new RestoreAudioPresetDefaultsTask();
            RestoreButtonFunctinosDefaultsTask = new RestoreButtonFunctinosDefaultsTask();

            GetButtonFunctionsTask = new GetButtonFunctionsTask();
            GetAudioPresetTask = new GetAudioPresetTask();
            GetGameModeEnabledTask = new GetGameModeEnabledTask();
        }

        protected override void ConfigureTasks()
        {
            base.ConfigureTasks();

            // Unlike the load workflows, this passes no endpoint; each task receives the product
            // alone.
            var input = (RestoreDefaultsWorkflowInput)Input;
            RestoreGameModeDefaultsTask.StaticInput["product"] = input.Product;
            RestoreAudioPresetDefaultsTask.StaticInput["product"] = input.Product;
            RestoreButtonFunctinosDefaultsTask.StaticInput["product"] = input.Product;

            GetButtonFunctionsTask.StaticInput["product"] = input.Product;
            GetAudioPresetTask.StaticInput["product"] = input.Product;
            GetGameModeEnabledTask.StaticInput["product"] = input.Product;
        }

        protected override void CreateGraph()
        {
            // The root gets three independent branches, one per kind of setting.
            RootTask.AddChild(GetGameModeEnabledTask);
            RootTask.AddChild(GetButtonFunctionsTask);
            RootTask.AddChild(GetAudioPresetTask);

            // Each restore task is placed as the child of the get task for the same setting.
            GetButtonFunctionsTask.AddChild(RestoreButtonFunctinosDefaultsTask);
            GetAudioPresetTask.AddChild(RestoreAudioPresetDefaultsTask);
            GetGameModeEnabledTask.AddChild(RestoreGameModeDefaultsTask);
        }

        protected override WorkflowOutput FinalOutput()
        {
            Logger.T();

            var product = ((RestoreDefaultsWorkflowInput)Input).Product;

            // A set, so settings that ProductSetting's equality treats as the same are kept only
            // once.
            var appliedSettings = new HashSet<ProductSetting>();
            // Read without a key check, unlike in the load workflows, so each get task must have
            // produced a 'setting' entry.
            appliedSettings.Add((ProductSetting)GetButtonFunctionsTask.Output["setting"]);
            appliedSettings.Add((ProductSetting)GetAudioPresetTask.Output["setting"]);
            appliedSettings.Add((ProductSetting)GetGameModeEnabledTask.Output["setting"]);
            foreach (var setting in appliedSettings)
            {
                // Marked as applied rather than loaded, unlike the settings the load workflows
                // return.
                setting.Origin = ProductSetting.ORIGIN.APPLY;
            }

            return new RestoreDefaultsWorkflowOutput(product, appliedSettings);
        }
    }
}
