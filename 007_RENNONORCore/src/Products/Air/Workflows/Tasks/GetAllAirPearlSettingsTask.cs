/*
 * Maps a requested setting type to the task that reads it from an Air Pearl. Only
 * GameModeEnabledSetting gets one, GetGameModeEnabledTask, and every other type returns null.
 */
using System;

using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Workflows.Tasks;
using RENNONOR.Core.Products.Air.Settings;

namespace RENNONOR.Core.Products.Air.Workflows.Tasks
{
    public class GetAllAirPearlSettingsTask : GetAllSettingsTask
    {
        #region Overrides

        protected override WorkflowTask TaskForSettingType(Type type)
        {
            if (type == typeof(GameModeEnabledSetting))
            {
                return new GetGameModeEnabledTask();
            }

            return null;
        }

        #endregion
    }
}
