using System;
using System.Collections.Generic;


namespace RENNONOR.Core.Products.Workflows.InputOutputs
{
    /// <summary>
    /// Input for PollSettingsWorkflow
    /// </summary>
    public class PollSettingsWorkflowInput : WorkflowInput
    {
        public Product Product { get; set; }         // specifies WHICH product to poll
        public HashSet<Type> Types { get; set; }        // specifies WHICH specific setting types to poll

        /// <summary>
        /// The set is kept by reference, not copied; later changes to it show through.
        /// </summary>
        public PollSettingsWorkflowInput(Product product, HashSet<Type> types)
        {
            Product = product;
            Types = types;
        }

        /// <summary>
        /// Prints only the type name.
        /// </summary>
        public override string ToString() => $"{GetType().Name}";
    }
}
