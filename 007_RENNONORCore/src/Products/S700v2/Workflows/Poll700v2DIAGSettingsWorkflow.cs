/*
 * Runs the generic DIAG settings poll with the S700v2 settings task, so each poll sends the S700v2
 * request and parses its reply.
 */
using RENNONOR.Core.Products.S700v2.Workflows.Tasks;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.InputOutputs;

namespace RENNONOR.Core.Products.S700v2.Workflows {
    public class Poll700v2DIAGSettingsWorkflow : PollDIAGSettingsWorkflow {

        public Poll700v2DIAGSettingsWorkflow(PollSettingsWorkflowInput input) : base(input) {
            GetDIAGSettingsTask = new Get700v2DIAGSettingsTask();
        }
    }
}
