/*
 * Reads a product's current settings once and tags them as polled. Setup must run before
 * FinalOutput: it hands the product to the settings task under the key "product" and adds that
 * task under RootTask. FinalOutput then takes the task's "settings" output.
 */
using System.Collections.Generic;
using RENNONOR.Products.S700v2.Settings;
using RENNONOR.Products.S700v2.Workflows.InputOutputs;
using RENNONOR.Products.S700v2.Workflows.Tasks;
using RENNONOR.Products.Settings;
using RENNONOR.Products.Workflows;
using RENNONOR.Products.Workflows.InputOutputs;

namespace RENNONOR.Products.S700v2.Workflows
{
    public class PollSettingsWorkflow : Workflow
    {
        protected GetSettingsTask GetSettingsTask { get; set; }

        public PollSettingsWorkflow(PollSettingsWorkflowInput input) : base(input)
        {
            GetSettingsTask = new GetSettingsTask();
        }

        protected override void Setup()
        {
            var input = (PollSettingsWorkflowInput)Input;
            GetSettingsTask.StaticInput["product"] = input.Product;
            RootTask.AddChild(GetSettingsTask);
        }

        protected override WorkflowOutput FinalOutput()
        {
            // Origin is set to POLL on each setting in place, so the returned set holds the same
            // objects the task produced; a null set would throw at the foreach.
            HashSet<ProductSetting> settings = GetSettingsTask.Output["settings"];
            foreach (var setting in settings) {
                setting.Origin = ProductSetting.ORIGIN.POLL;
            }
            return new PollSettingsWorkflowOutput(
                ((PollSettingsWorkflowInput)Input).Product,
                settings);
        }
    }
}
