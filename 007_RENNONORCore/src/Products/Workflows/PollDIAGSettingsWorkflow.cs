/*
 * Reads a product's DIAG settings once and returns them tagged with the POLL origin. The subclass
 * must assign GetDIAGSettingsTask before ConfigureTasks gives it the product; that task is the
 * root's only child.
 */
using System.Collections.Generic;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Workflows.InputOutputs;
using RENNONOR.Core.Products.Workflows.Tasks;

namespace RENNONOR.Core.Products.Workflows
{
    public abstract class PollDIAGSettingsWorkflow : Workflow
    {
        protected GetDIAGSettingsTask GetDIAGSettingsTask { get; set; }

        public PollDIAGSettingsWorkflow(PollSettingsWorkflowInput input) : base(input)
        {
        }

        protected override void CreateTasks()
        {
            base.CreateTasks();
        }

        protected override void ConfigureTasks()
        {
            base.ConfigureTasks();
            var input = (PollSettingsWorkflowInput)Input;
            GetDIAGSettingsTask.StaticInput["product"] = input.Product;
        }

        protected override void CreateGraph()
        {
            RootTask.AddChild(GetDIAGSettingsTask);
        }

        /// <summary>
        /// When the task output has no "settings" key, the workflow reports failure through
        /// OnFailed with an UNKNOWN error code and returns null instead of an output.
        /// </summary>
        protected override WorkflowOutput FinalOutput()
        {
            if(GetDIAGSettingsTask.Output.ContainsKey("settings"))
            {
                var settings = (HashSet<ProductSetting>)GetDIAGSettingsTask.Output["settings"];
                // The origin is changed on the same setting objects that go into the output.
                foreach (var setting in settings)
                {
                    setting.Origin = ProductSetting.ORIGIN.POLL;
                }
                return new PollSettingsWorkflowOutput(((PollSettingsWorkflowInput)Input).Product, settings);
            }
            OnFailed(null, new Error(GetType().Name, Error.CODE.UNKNOWN, "Output doesn't contains 'SETTINGS'"));
            return null;
        }
    }
}
