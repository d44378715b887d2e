using System;
using RENNONOR.Core.Products.S700v1.Workflows.Tasks;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.InputOutputs;

namespace RENNONOR.Core.Products.S700v1.Workflows
{
    /// <summary>
    /// Loads an S700v1 headset: connect, running firmware (the generic MCU version request),
    /// latest firmware and release notes, then the S700v1 settings snapshot.
    /// </summary>
    public class LoadS700v1Workflow : LoadDIAGProductWorkflow
    {
        protected override Type GetSettingsTaskType
        {
            get { return typeof(GetS700v1SettingsTask); }
        }

        public LoadS700v1Workflow(LoadProductWorkflowInput input) : base(input)
        {
        }
    }
}
