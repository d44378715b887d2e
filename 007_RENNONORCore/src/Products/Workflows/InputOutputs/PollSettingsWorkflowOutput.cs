/*
 * Holds the product and the set of settings a settings poll read back, both assigned by the
 * constructor.
 */
using System.Collections.Generic;

using RENNONOR.Core.Products.Settings;

namespace RENNONOR.Core.Products.Workflows.InputOutputs
{
    /// <summary>
    /// Output for PollSettingsWorkflow
    /// </summary>
    public class PollSettingsWorkflowOutput : WorkflowOutput
    {
        public Product Product { get; set; }         // returns the product
        public HashSet<ProductSetting> Settings { get; set; }   // returns the settings we polled

        public PollSettingsWorkflowOutput(Product product, HashSet<ProductSetting> settings)
        {
            Product = product;
            Settings = settings;
        }

        /// <summary>
        /// Product is left out entirely; only the runtime type name of Settings is shown, for
        /// example HashSet`1, or "null" when it is unset.
        /// </summary>
        public override string ToString() => $"[{GetType().Name}]: Settings: {(Settings != null ? Settings.GetType().Name : "null")}";
    }
}
