using RENNONOR.Core.Products.Workflows.AppVersion.InputOutputs;
using RENNONOR.Core.Products.Workflows.AppVersion.Tasks;
using RENNONOR.Core.Products.Workflows.InputOutputs;

namespace RENNONOR.Core.Products.Workflows.AppVersion.Update
{
    /// <summary>
    /// Downloads the desktop app installer for the input's platform to a local file and finishes
    /// with its full path (empty when no file was written).
    /// </summary>
    public class UpdateSWWorkflow : Workflow
    {
        public UpdateSWWorkflow(WorkflowInput input) : base(input)
        {
        }

        protected DownloadSWInstallerTask DownloadSWInstallerTask { get; set; }

        protected override void CreateTasks()
        {
            DownloadSWInstallerTask = new DownloadSWInstallerTask();
        }

        protected override void ConfigureTasks()
        {
            DownloadSWInstallerTask.StaticInput["platform"] = (Input as UpdateSWWorkflowInput).Platform;
        }

        protected override void CreateGraph()
        {
            RootTask.AddChild(DownloadSWInstallerTask);
        }

        protected override WorkflowOutput FinalOutput()
        {
            Logger.T("");
            DownloadSWInstallerTask.Output.TryGetValue("fullPath", out object fullPath);
            return new UpdateDownloadSWWorkflowOutput(fullPath as string);
        }
    }
}
