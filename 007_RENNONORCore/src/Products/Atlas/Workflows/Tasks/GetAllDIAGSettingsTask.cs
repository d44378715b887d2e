/*
 * Produces a "diagSettings" set and a "settings" set that joins it with any "settings" handed up
 * from the task below, then finishes.
 */
using System;
using System.Collections.Generic;

using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Workflows.Tasks;

namespace RENNONOR.Core.Products.Atlas.Workflows.Tasks
{
    public class GetAllDIAGSettingsTask : RENNONOR.Core.Products.Workflows.Tasks.IOMessageTask
    {
        protected override void StartExecution()
        {
            Logger.D();

            try
            {
                // The task's own set is created empty here, so "settings" ends up equal to the
                // settings from below, or empty when none arrive.
                this.Output["diagSettings"] = new HashSet<ProductSetting>();

                // ApplySettingWorkflow chains the readers under VerifySettingTask, which reads
                // "settings": each hands on what it read together with what the reader below it handed on.
                var settings = new HashSet<ProductSetting>((HashSet<ProductSetting>)this.Output["diagSettings"]);
                HashSet<ProductSetting> settingsBelow = FirstInputMatchingKey("settings");
                if (settingsBelow != null)
                    settings.UnionWith(settingsBelow);
                this.Output["settings"] = settings;
            }
            catch (Exception ex)
            {
                // Any exception, such as an input of the wrong type in a cast, is reported through
                // OnFailed as a GENERAL error.
                Error err = new Error(this.GetType().Name, Error.CODE.GENERAL, $"Failed with exception: {ex}.");
                this.OnFailed(err);
            }

            this.OnFinished();
        }

        protected override bool CancelExecution()
        {
            return false;
        }
    }
}
