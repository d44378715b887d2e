/*
 * Reuses the generic DIAG running-firmware task, but makes it send GetMCUVersionOutgoingMessage,
 * so the version returned is the MCU's.
 */
using System;
using RENNONOR.Core.Products.IOMessages;
using RENNONOR.Core.Products.IOMessages.DIAG;
using RENNONOR.Core.Products.S700v2.IOMessages.DIAG;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.Tasks;

namespace RENNONOR.Core.Products.S700v2.Workflows.Tasks {
    public class GetRunningFWVersionsTask : GetDIAGRunningFWVersionTask {
        protected override Type GetFWVersionOutgoingMessageType => typeof(GetMCUVersionOutgoingMessage);
    }
}
