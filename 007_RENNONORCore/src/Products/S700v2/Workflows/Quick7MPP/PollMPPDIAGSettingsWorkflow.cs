/*
 * Polls DIAG settings the way the base workflow does, but with the MPP settings task, whose result
 * also carries TX state and the four remappable function settings.
 */
using RENNONOR.Core.Products.IOMessages.DIAG;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.Tasks;
using RENNONOR.Core.Products.Workflows.InputOutputs;
using RENNONOR.Core.Products.S700v2.IOMessages.DIAG;
using RENNONOR.Core.Products.S700v2.Workflows.Tasks;
using RENNONOR.Core.Products.S700v2.Workflows.Tasks.Quick7MPP;

namespace RENNONOR.Core.Products.S700v2.Workflows.Quick7MPP
{
    public class PollMPPDIAGSettingsWorkflow : PollDIAGSettingsWorkflow
    {
        public PollMPPDIAGSettingsWorkflow(PollSettingsWorkflowInput input) : base(input)
        {
            // This runs after the base constructor, so it replaces the task that constructor set.
            GetDIAGSettingsTask = new GetMPPDIAGSettingsTask();
        }
    }
}
