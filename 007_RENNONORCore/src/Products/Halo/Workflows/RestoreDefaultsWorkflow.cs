using System.Collections.Generic;
using RENNONOR.Core.Products.Halo.Workflows.Tasks;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.InputOutputs;

namespace RENNONOR.Core.Products.Halo.Workflows
{
    /// <summary>
    /// Restores a Halo's factory settings, then reads the settings snapshot, which the product
    /// broadcasts as restored.
    /// </summary>
    public class RestoreDefaultsWorkflow : Workflow
    {
        protected FactoryResetTask FactoryResetTask { get; set; }
        protected GetSettingsTask GetSettingsTask { get; set; }

        public RestoreDefaultsWorkflow(RestoreDefaultsWorkflowInput input) : base(input)
        {
        }

        protected override void CreateTasks()
        {
            base.CreateTasks();
            FactoryResetTask = new FactoryResetTask();
            GetSettingsTask = new GetSettingsTask();
        }

        protected override void ConfigureTasks()
        {
            base.ConfigureTasks();
            var product = ((RestoreDefaultsWorkflowInput)Input).Product;
            FactoryResetTask.StaticInput["product"] = product;
            GetSettingsTask.StaticInput["product"] = product;
            // Halo GetSettingsTask casts "loading" to bool; a restore is no load.
            GetSettingsTask.StaticInput[WORKFLOW_KEY.LOADING] = false;
        }

        protected override void CreateGraph()
        {
            // A child runs before its parent: the reset, then the read.
            RootTask.AddChild(GetSettingsTask);
            GetSettingsTask.AddChild(FactoryResetTask);
        }

        protected override WorkflowOutput FinalOutput()
        {
            var settings = (HashSet<ProductSetting>)GetSettingsTask.Output["settings"];
            foreach (var setting in settings)
            {
                setting.Origin = ProductSetting.ORIGIN.APPLY;
            }
            return new RestoreDefaultsWorkflowOutput(((RestoreDefaultsWorkflowInput)Input).Product, settings);
        }
    }
}
