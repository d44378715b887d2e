/*
 * Result of a settings poll: the product that was polled and the settings read from it. ToString
 * prints only the collection's type name, or null, never the settings themselves.
 */
using System.Collections.Generic;
using RENNONOR.Products.Settings;
using RENNONOR.Products.Workflows.InputOutputs;

namespace RENNONOR.Products.S700v2.Workflows.InputOutputs
{
    public class PollSettingsWorkflowOutput : WorkflowOutput
    {
        public Product Product { get; set; }
        public HashSet<ProductSetting> Settings { get; set; }

        public PollSettingsWorkflowOutput(Product product, HashSet<ProductSetting> settings)
        {
            Product = product;
            Settings = settings;
        }

        public override string ToString()
        {
            return $"[{GetType().Name}]: Settings: {Settings?.GetType().Name ?? "null"}";
        }
    }
}
