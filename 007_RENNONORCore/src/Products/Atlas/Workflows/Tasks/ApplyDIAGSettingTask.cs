/*
 * An ApplyIOMessageSettingsTask whose MessagesForSetting returns null for every setting, so it
 * supplies no messages of its own.
 */
using System.Collections.Generic;
using RENNONOR.Core.Products.IOMessages;
using RENNONOR.Core.Products.Workflows.Tasks;

namespace RENNONOR.Core.Products.Atlas.Workflows.Tasks
{
    public class ApplyDIAGSettingTask : ApplyIOMessageSettingsTask
    {
        protected override List<OutgoingIOMessage> MessagesForSetting(Products.Settings.ProductSetting setting)
        {
            return null;
        }
    }
}
