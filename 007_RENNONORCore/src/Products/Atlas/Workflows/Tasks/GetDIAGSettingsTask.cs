/*
 * An Atlas version of the DIAG settings read that reads nothing: it reports progress in quarters
 * and finishes with an empty 'settings' set.
 */
using System.Collections.Generic;
using RENNONOR.Core.Products.IOMessages.DIAG;
using RENNONOR.Core.Products.Settings;
using System.Threading;

namespace RENNONOR.Core.Products.Atlas.Workflows.Tasks
{
    public class GetDIAGSettingsTask : RENNONOR.Core.Products.Workflows.Tasks.GetDIAGSettingsTask
    {
        public GetDIAGSettingsTask() : base() { }

        protected override void StartExecution()
        {
            // Four 50 ms sleeps block the calling thread for about 200 ms, with progress reported
            // at 0.25, 0.5 and 0.75 between them.
            Thread.Sleep(50);
            OnProgress(0.25f);
            Thread.Sleep(50);
            OnProgress(0.5f);
            Thread.Sleep(50);
            OnProgress(0.75f);
            Thread.Sleep(50);
            Output["settings"] = Settings();
            OnFinished();
        }

        protected override HashSet<ProductSetting> Settings(GetSettingsIncomingMessage msg = null)
        {
            var result = new HashSet<ProductSetting>();
            return result;
        }
    }
}
