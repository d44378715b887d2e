/*
 * Workflow output of a software-update check. It pairs a release priority with the ReleaseNotes to
 * show, and ToString prints both after the type name.
 */
using RENNONOR.Core.Products.Workflows.InputOutputs;

namespace RENNONOR.Core.Products.Workflows.AppVersion.InputOutputs

{
    //For output
    public class UpdateSWWorkflowOutput : WorkflowOutput
    {
        public UpdateSWWorkflowOutput(FW_RELEASE_PRIORITY priority, ReleaseNotes releaseNotes)
        {
            Priority = priority;
            ReleaseNotes = releaseNotes;
        }

        public FW_RELEASE_PRIORITY Priority { get; set; }
        public ReleaseNotes ReleaseNotes { get; set; }

        public override string ToString()
        {
            return string.Format("<{0}>: Priority: {1} Release notes: {2}", GetType().Name, Priority, ReleaseNotes);
        }
    }
}
