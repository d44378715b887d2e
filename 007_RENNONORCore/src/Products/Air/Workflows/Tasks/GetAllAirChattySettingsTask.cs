/*
 * Maps a requested setting type to the task that reads it. Only AirChattyBatteryLevelSetting gets
 * one, GetAirChattyBatteryLevelTask, and any other type returns null.
 */
using System;

using RENNONOR.Core.Products.Workflows.Tasks;
using RENNONOR.Core.Products.Air.Settings;

namespace RENNONOR.Core.Products.Air.Workflows.Tasks
{
    public class GetAllAirChattySettingsTask : GetAllSettingsTask
    {
        protected override WorkflowTask TaskForSettingType(Type type)
        {
            if (type == typeof(AirChattyBatteryLevelSetting))
            {
                return new GetAirChattyBatteryLevelTask();
            }

            return null;
        }
    }
}
