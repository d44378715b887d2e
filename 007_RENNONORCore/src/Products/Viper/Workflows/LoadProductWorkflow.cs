using System;
using RENNONOR.Core.Products.Viper.Settings;
using RENNONOR.Core.Products.Viper.Workflows.Tasks;
using RENNONOR.Core.Products.Workflows.InputOutputs;
using RENNONOR.Core.Products.Workflows.Tasks;

namespace RENNONOR.Core.Products.Viper.Workflows
{
    /// <summary>
    /// Loads the initial set of data for a product.  The running firmware version is read with GetDIAGRunningFWVersionTask
    /// and the current settings are read with the Viper GetSettingsTask.
    /// </summary>
    public class LoadProductWorkflow : RENNONOR.Core.Products.Workflows.LoadDIAGProductWorkflow
    {
        /// <summary>
        /// The base workflow builds its tasks from these types, so the types must keep constructors
        /// that take no arguments.
        /// </summary>
        protected override Type GetRunningFWVersionTaskType
        {
            get
            {
                return typeof(GetDIAGRunningFWVersionTask);
            }
        }

        protected override Type GetSettingsTaskType
        {
            get
            {
                // The Viper task is needed because the base DIAG task doesn't know the Viper
                // settings layout.
                return typeof(RENNONOR.Core.Products.Viper.Workflows.Tasks.GetSettingsTask);
            }
        }

        #region Constructor
        public LoadProductWorkflow(LoadProductWorkflowInput input) : base(input)
        {
        }
        #endregion
    }
}
