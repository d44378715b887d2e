/*
 * Declares the analytics contract for reporting headset launch, connection, firmware and setting
 * events, plus the level enum those events carry. Callers drive a timer through StartTimeTimmer
 * and StopTimeTimmer and share the persisted counters through PersistentState.
 */
using System.Collections.Generic;
using System.Diagnostics;
using RENNONOR.Platform;
using RENNONOR.Products;
using RENNONOR.Products.Settings;
using RENNONOR.ViewModel;

namespace RENNONOR.HSAnalytics
{
    /// <summary>
    /// Ordered from most to least verbose, with None last. RENNONORAnalyticsLogging sends all its
    /// events at Info.
    /// </summary>
    public enum AnalyticsLogLevel
    {
        Verbose = 0,
        Debug,
        Info,
        Warn,
        Error,
        Fatal,
        None
    }

    public interface IAnalyticsLogging
    {
        bool IsProductFound { get; set; }
        /// <summary>
        /// Read-only here, though the shown implementation also exposes a setter.
        /// </summary>
        Stopwatch StartAppTimer { get; }
        PersistentState PersistentState { get; }

        /// <summary>
        /// In the shown implementation StartTimeTimmer must run before StopTimeTimmer or
        /// AppFastRelaunchEvent.
        /// </summary>
        void StartTimeTimmer();
        void StopTimeTimmer();

        void SendLog(AnalyticsLogLevel logLevel, string title);
        void SendLog(AnalyticsLogLevel logLevel, string title, string key, string value);

        void ProductNotFoundEvent();
        /// <summary>
        /// Only logs after ProductNotFoundEvent has cleared IsProductFound, once per such call.
        /// </summary>
        void DelayedloadEvent(string productName, FWVersion fwVersion);

        void ApplySettingOnProductEvent(IAnalyticSetting setting);
        void LoadSettingOnProductEvent(IAnalyticSetting setting);

        void SocialMediaEvent(string productCodeName, SOCIAL_MEDIA socialMedia);

        void AppConnectedFromLaunchEvent(IPlatformInfo platformInfo);
        void LaunchingProductSuccessEvent(Product product);
        void AppLaunchedEvent(IPlatformInfo platformInfo);
        void AppLaunchedSuccessConnectionEvent(IPlatformInfo platformInfo, Product product);
        void AppConnectTimeoutFromLaunchEvent(List<string> advertisementNames, IPlatformInfo platformInfo, Product product);
        void AppConnectTimeoutFromLaunchRepeatEvent(List<string> advertisementNames, IPlatformInfo platformInfo);
        void AppConnectFailFromLauncEvent(List<string> advertisementNames, IPlatformInfo platformInfo);
        void AppFastRelaunchEvent(IPlatformInfo platformInfo);
    }
}
