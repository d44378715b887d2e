/*
 * Reports a fixed running firmware version as the 'runningFWVersion' output.
 */
using System;
using RENNONOR.Core.Products.Workflows.Tasks;

namespace RENNONOR.Core.Products.Atlas.Workflows.Tasks
{
    public class GetRunningDaggerFWVersionTask : WorkflowTask
    {
        protected override void StartExecution()
        {
            // The version, 47.38.8, is set in code; nothing is read from the product.
            var version = new Version();
            version.Major = 47;
            version.Minor = 38;
            version.Release = 8;
            Logger.D($"Running FW version: {version}");

            Output["runningFWVersion"] = version;
            OnFinished();
        }
    }
}
