/*
 * Carries the full path produced by a software-download update workflow; its ToString prints that
 * path under the label "Priority".
 */
using RENNONOR.Core.Products.Workflows.InputOutputs;

namespace RENNONOR.Core.Products.Workflows.AppVersion.InputOutputs

{
    //For output
    public class UpdateDownloadSWWorkflowOutput : WorkflowOutput
    {
        public UpdateDownloadSWWorkflowOutput(string path)
        {
            FullPath = path;
        }

        public string FullPath { get; set; }

        public override string ToString()
        {
            return string.Format("<{0}>: Priority: {1}", GetType().Name, FullPath);
        }
    }
}
