using System;
using System.Collections.Generic;
using Microsoft.AppCenter.Crashes;
using RENNONOR.Utilities;

namespace RENNONOR.HSAnalytics.AppCenterLogs
{
    public class AppCenterCrashes : IAppCenterCrashes
    {
        public AppCenterCrashes()
        {
        }

        /// <summary>
        /// The attachment is built from this one tuple every time a crash report is sent, not from
        /// any log written later.
        /// </summary>
        public void GetErrorAttachments(Tuple<string, string, string> logStructure)
        {
            // Assigning replaces any earlier callback, so only the latest call's log gets
            // attached.
            Crashes.GetErrorAttachments = (report) => {

                // Item1 being the File Name of the Log
                string strBlobName = logStructure.Item1;
                // Item2 being the Correlation ID
                string strCorrelationId = logStructure.Item2;
                // Item3 being the Log Content
                string strLog = logStructure.Item3;

                return new[] { ErrorAttachmentLog.AttachmentWithText(strLog, strBlobName) };
            };
        }
        public void TrackError(Tuple<string, string, string> logStructure)
        {
            // Item1 being the File Name of the Log
            string strBlobName = logStructure.Item1;
            // Item2 being the Correlation ID
            string strCorrelationId = logStructure.Item2;
            // Item3 being the Log Content
            string strLog = logStructure.Item3;

            ErrorAttachmentLog[] arrAttachment = new[] { ErrorAttachmentLog.AttachmentWithText(strLog, strBlobName) };
            // Reported as a handled error, not a crash, with the correlation ID under the "Header"
            // property and the log as a text attachment.
            Crashes.TrackError(new HotLogException("Internal Hot Log"), new Dictionary<string, string>
            {
                ["Header"] = strCorrelationId
            }, arrAttachment);
        }
    }
}
