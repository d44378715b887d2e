/*
 * Internal WorkflowTask subclass with no members of its own.
 */
using RENNONOR.Core.Products.Workflows.Tasks;

namespace RENNONOR.Core.Products.Atlas.Workflows.Tasks
{
    class ConfigureLongbowRXConnectionTask : WorkflowTask
    {
    }
}
