/*
 * Holds the outcome of restoring factory defaults on a product: the product and a set of its
 * settings. Both are assigned by the constructor and stay publicly settable afterward.
 */
using System.Collections.Generic;

using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Workflows.Tasks;

namespace RENNONOR.Core.Products.Workflows.InputOutputs
{
    /// <summary>
    /// Result of executing to restore factory defaults on a specific product.
    /// </summary>
    public class RestoreDefaultsWorkflowOutput : WorkflowOutput
    {
        public Product Product { get; set; }
        public HashSet<ProductSetting> Settings { get; set; }

        public RestoreDefaultsWorkflowOutput(Product product, HashSet<ProductSetting> settings)
        {
            Product = product;
            Settings = settings;
        }

        /// <summary>
        /// Settings appears as its type name (HashSet`1) or "null", never as the individual
        /// settings it contains.
        /// </summary>
        public override string ToString() => $"[{GetType().Name}]: Product: {Product.ToString()}, Settings: {(Settings != null ? Settings.GetType().Name : "null")}";
    }
}
