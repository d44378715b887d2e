/*
 * Loads a Quick7 MXP through the base DIAG load workflow, using the MXP firmware tasks and the
 * shared 700v2 settings task, and passes the product to that settings task as static input.
 */
using System;

using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.InputOutputs;
using RENNONOR.Core.Products.S700v2.IOMessages.DIAG;
using RENNONOR.Core.Products.S700v2.Workflows.Tasks;
using RENNONOR.Core.Products.S700v2.Workflows.Tasks.Quick7MXP;
using RENNONOR.Core.Products.Workflows.Tasks;
using RENNONOR.Core.Products.S700v2.Quick7MPP;

namespace RENNONOR.Core.Products.S700v2.Workflows.Quick7MXP
{
    public class LoadQuick7MXPWorkflow : LoadDIAGProductWorkflow
    {
        protected override Type GetRunningFWVersionTaskType
        {
            get { return typeof(Tasks.Quick7MXP.GetRunningFWVersionTask); }
        }

        protected override Type GetSettingsTaskType
        {
            get { return typeof(Get700v2DIAGSettingsTask); }
        }

        public LoadQuick7MXPWorkflow(LoadProductWorkflowInput input) : base(input)
        {
        }

        /// <summary>
        /// base.CreateTasks runs first, so the assignments below replace the firmware tasks it
        /// built.
        /// </summary>
        protected override void CreateTasks()
        {
            base.CreateTasks();

            // set custom task overrides for 7MX Dongle
            GetRunningFWVersionTask = new Tasks.Quick7MXP.GetRunningFWVersionTask();
            GetLatestFWVersionTask = null;
            GetLatestFWVersionTask = new Tasks.Quick7MXP.GetLatestFWVersionTask();
        }

        protected override void ConfigureTasks()
        {
            base.ConfigureTasks();

            var input = (LoadProductWorkflowInput)Input;
            // Set after base.ConfigureTasks, so this value overwrites any product entry the base
            // may have written.
            GetSettingsTask.StaticInput["product"] = input.Product;
        }
    }
}
