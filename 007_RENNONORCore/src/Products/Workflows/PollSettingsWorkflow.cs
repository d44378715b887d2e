/*
 * Polls a product's settings of the requested types through a single task attached to the root,
 * which the subclass must assign before ConfigureTasks. FinalOutput stamps every returned setting
 * with the POLL origin.
 */
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Workflows.InputOutputs;
using RENNONOR.Core.Products.Workflows.Tasks;
using System.Collections.Generic;


namespace RENNONOR.Core.Products.Workflows
{
    public abstract class PollSettingsWorkflow : Workflow
    {
        protected GetAllSettingsTask GetAllSettingsTask { get; set; }

        public PollSettingsWorkflow(PollSettingsWorkflowInput input) : base(input)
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
            GetAllSettingsTask.StaticInput["product"] = input.Product;
            GetAllSettingsTask.StaticInput["types"] = input.Types;
        }

        protected override void CreateGraph()
        {
            RootTask.AddChild(GetAllSettingsTask);
        }

        /// <summary>
        /// Unlike the DIAG poll, this method does not check for the "settings" key, so it depends
        /// on the task always supplying it. The set is returned as given, with each setting's
        /// Origin changed in place.
        /// </summary>
        protected override WorkflowOutput FinalOutput()
        {
            var settings = (HashSet<ProductSetting>)GetAllSettingsTask.Output["settings"];
            foreach (var setting in settings)
            {
                setting.Origin = ProductSetting.ORIGIN.POLL;
            }
            
            return new PollSettingsWorkflowOutput(((PollSettingsWorkflowInput)Input).Product, settings);
        }
    }
}
