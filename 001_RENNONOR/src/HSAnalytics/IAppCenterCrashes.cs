/*
 * Declares crash reporting calls that each take a three-string tuple record.
 */
using System;

namespace RENNONOR.HSAnalytics
{
    public interface IAppCenterCrashes
    {
        void TrackError(Tuple<string, string, string> logStructure);
        void GetErrorAttachments(Tuple<string, string, string> logStructure);
    }
}
