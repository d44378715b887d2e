/*
 * Holds the analytics log level, async initialization and an install identifier.
 */
using System;
using System.Threading.Tasks;

namespace RENNONOR.HSAnalytics
{
    public interface IAppState
    {
        AnalyticsLogLevel AppLogLevel { get; set; }
        Task Init();
        Guid GetInstallId();
    }
}
