/*
 * Starts App Center with the Analytics and Crashes services, checks that both are enabled, and
 * caches the install id. Init must be awaited first, or GetInstallId returns Guid.Empty.
 * AppLogLevel defaults to Debug in development run mode and to Error otherwise, and it can be set
 * later.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

namespace RENNONOR.Core.Analytics.AppCenterLogs
{
    public class AppState : IAppState
    {
        /// <summary>
        /// Stays Guid.Empty if Init was not run, the check failed, or App Center returned no id.
        /// </summary>
        private Guid _installedId = Guid.Empty;

        /// <summary>
        /// Read once, when the instance is built, from GlobalState's run mode at that moment.
        /// </summary>
        public AnalyticsLogLevel AppLogLevel { get; set; }  = GlobalState.Instance.RunMode == RUN_MODE.DEVELOPMENT ?
                                                                    AnalyticsLogLevel.Debug :
                                                                    AnalyticsLogLevel.Error;

        /// <summary>
        /// With no internet access both checks are skipped and the result stays true. Only a
        /// disabled service or an exception makes it false.
        /// </summary>
        private async Task<bool> CheckAppCenter()
        {
            bool retValue = true;
            try
            {
                if (Xamarin.Essentials.Connectivity.NetworkAccess == Xamarin.Essentials.NetworkAccess.Internet)
                {
                    var analytics = await Microsoft.AppCenter.Analytics.Analytics.IsEnabledAsync();
                    if (!analytics)
                    {
                        Logger.W($"{this.GetType()} Warning: AppCenter Analytics is NOT enabled.");
                        retValue = false;
                    }
                    var crashes = await Crashes.IsEnabledAsync();
                    if (!crashes)
                    {
                        Logger.W($"{this.GetType()} Warning: AppCenter Crash Reporting is NOT enabled.");
                        retValue = false;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.E($"{this.GetType()} Exception while checking if AppCenter is enabled {e.Message} {e.StackTrace}.");
                retValue = false;
            }
            return retValue;
        }

        public async Task Init()
        {
            AppCenter.Start("android=<android-app-secret>;" +
                            "ios=<ios-app-secret>;",
                typeof(Microsoft.AppCenter.Analytics.Analytics), typeof(Crashes));

            var appCenterStarted = await CheckAppCenter();

            if (appCenterStarted)
            {
                // The install id is read only after the service check passes, so a failed check
                // leaves _installedId empty.
                Guid? installId = await AppCenter.GetInstallIdAsync();
                if (installId != null)
                {
                    _installedId = installId.Value;
                }
            }
        }


        public Guid GetInstallId()
        {
            return _installedId;
        }
    }
}
