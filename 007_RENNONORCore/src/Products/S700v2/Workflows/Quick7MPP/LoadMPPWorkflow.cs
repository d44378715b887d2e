/*
 * Loads an MPP receiver through the base DIAG load workflow: it names the MPP task types, records
 * the running firmware on the product, and hands the product to the settings task.
 */
using System;
using System.Collections.Generic;

using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.InputOutputs;
using RENNONOR.Core.Products.S700v2.Workflows.Tasks;
using RENNONOR.Core.Products.Workflows.Tasks;
using RENNONOR.Core.Products.S700v2.Quick7MPP;

namespace RENNONOR.Core.Products.S700v2.Workflows.Quick7MPP
{
    public class LoadMPPWorkflow : LoadDIAGProductWorkflow
    {
        public override void OnTaskFinished(WorkflowTask task, Dictionary<string, object> output)
        {
            // The cast requires the loaded product to be a QuikMPPRXProduct and throws
            // InvalidCastException otherwise; the version is stored before base.OnTaskFinished
            // runs.
            if (task is GetRunningFWVersionsTask)
                ((QuikMPPRXProduct)((LoadProductWorkflowInput)Input).Product).SetRunningFWVersion(task.Output["runningFWVersion"] as Version);
            base.OnTaskFinished(task, output);
        }
        protected override Type GetRunningFWVersionTaskType
        {
            get { return typeof(GetRunningFWVersionsTask); }
        }

        protected override Type GetSettingsTaskType
        {
            get { return typeof(Tasks.Quick7MPP.GetMPPDIAGSettingsTask); }
        }

        public LoadMPPWorkflow(LoadProductWorkflowInput input) : base(input)
        {
        }

        protected override void ConfigureTasks()
        {
            base.ConfigureTasks();

            var input = (LoadProductWorkflowInput)Input;
            // GetMPPDIAGSettingsTask reads this key to decide how to map the TX state byte.
            GetSettingsTask.StaticInput["product"] = input.Product;
        }
    }
}
