/*
 * Loads an S700v2 through the base DIAG load workflow with the generic running-firmware and 700v2
 * settings task types. It records an S700v2PProduct's firmware version as soon as that version
 * arrives and gives the product to the settings task.
 */
using System;
using System.Collections.Generic;
using RENNONOR.Core.Products.S700v2.IOMessages.DIAG;
using RENNONOR.Core.Products.S700v2.Workflows.Tasks;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.InputOutputs;
using RENNONOR.Core.Products.Workflows.Tasks;

namespace RENNONOR.Core.Products.S700v2.Workflows.s700v2
{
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

        /// <summary>
        /// The task is matched by reference, and TryGetValue skips the update when the output lacks
        /// the version key; a value that is not a Version throws InvalidCastException on the cast.
        /// </summary>
        public override void OnTaskFinished(WorkflowTask task, Dictionary<string, object> output)
        {
            // The P takes its PID from its running firmware (S700v2PProduct.ProductIdentifier): it is
            // stored before the latest-version and release-notes lookups ask for that PID.
            if (task == GetRunningFWVersionTask && ((LoadProductWorkflowInput)Input).Product is S700v2PProduct product && task.Output.TryGetValue("runningFWVersion", out var version))
                product.FirmwareVersion = (Version)version;
            base.OnTaskFinished(task, output);
        }

        protected override void ConfigureTasks()
        {
            base.ConfigureTasks();

            var input = (LoadProductWorkflowInput)Input;
            // This runs after base.ConfigureTasks, so it overwrites any product entry the base may
            // have written.
            GetSettingsTask.StaticInput["product"] = input.Product;
        }
    }
}
