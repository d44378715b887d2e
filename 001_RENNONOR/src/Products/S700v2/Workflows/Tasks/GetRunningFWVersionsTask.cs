/*
 * Reuses the base running-version task, changing only the message type it sends for the MCU
 * version to the S700v2 one.
 */
using System;
using RENNONOR.Products.DIAGMessages.EventArgs;
using RENNONOR.Products.S700v2.DIAGMessages;
using RENNONOR.Products.Settings;
using RENNONOR.Utilities;

namespace RENNONOR.Products.S700v2.Workflows.Tasks {
    public class GetRunningFWVersionsTask : Products.Workflows.Tasks.GetRunningFWVersionsTask {
        protected override Type GetMCUVersionOutgoingMessageType => typeof(GetMCUVersionOutgoingMessage);
    }
}
