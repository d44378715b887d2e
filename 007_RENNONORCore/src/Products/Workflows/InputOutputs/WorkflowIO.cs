/*
 * Declares the abstract bases for workflow inputs and outputs; each defaults ToString to its
 * runtime type name, which subclasses may override.
 */
namespace RENNONOR.Core.Products.Workflows.InputOutputs
{
    public abstract class WorkflowInput
    {
        protected WorkflowInput()
        {
            
        }

        public override string ToString() => GetType().Name;
    }

    public abstract class WorkflowOutput
    {
        protected WorkflowOutput()
        {
            
        }

        public override string ToString() => GetType().Name;
    }
}
