using System;
using RENNONOR.Core.Products.S700v2.IOMessages.DIAG;
using RENNONOR.Core.Products.S700v2.Workflows.Tasks;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.InputOutputs;
using RENNONOR.Core.Products.Workflows.Tasks;

namespace RENNONOR.Core.Products.S700v2.Workflows.s700v2
{
    /// <summary>
    /// Loads a 700v2 product with the shared 700v2 DIAG settings task.
    /// </summary>
    public class Load700v2Workflow : LoadDIAGProductWorkflow
    {
        protected override Type GetRunningFWVersionTaskType
        {
            get { return typeof(GetRunningFWVersionsTask); }
        }

        protected override Type GetSettingsTaskType
        {
            get { return typeof(Get700v2DIAGSettingsTask); }
        }

        public Load700v2Workflow(LoadProductWorkflowInput input) : base(input)
        {
        }

        protected override void ConfigureTasks()
        {
            // The base must create the settings task before "product" is put into its StaticInput.
            base.ConfigureTasks();

            var input = (LoadProductWorkflowInput)Input;
            // The settings task reads this value back through FirstInputMatchingKey("product").
            GetSettingsTask.StaticInput["product"] = input.Product;
        }
    }
}
