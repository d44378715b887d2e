/*
 * Internal WorkflowTask with only an empty constructor and no behaviour of its own.
 */
using RENNONOR.Core.Products.Workflows.InputOutputs;
using RENNONOR.Core.Products.Workflows.Tasks;

namespace RENNONOR.Core.Products.Atlas.Workflows
{
    class GetSingleSettingTask : WorkflowTask
    {
        public GetSingleSettingTask()
        {
        }
    }
}
