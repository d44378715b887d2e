/*
 * Restores no DIAG defaults on the product; it only finishes with an empty 'settings' output.
 */
using System.Collections.Generic;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Workflows.Tasks;
using RENNONOR.Core.Utilities;

namespace RENNONOR.Core.Products.Atlas.Workflows.Tasks
{
    public class RestoreDIAGDefaultsTask : WorkflowTask
    {
        protected override void StartExecution()
        {
            Logger.D();
            try
            {
                // Later tasks reading 'settings' get an empty set instead of finding no entry.
                Output["settings"] = new HashSet<ProductSetting>();
            }
            catch (System.Exception exception)
            {
                var error = new Error(GetType().Name, Error.CODE.NONE, $"Failed with exception: {exception}.");
                OnFailed(error, false);
            }

            OnFinished();
        }

        protected override bool CancelExecution()
        {
            return false;
        }
    }
}
