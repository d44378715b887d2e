/*
 * Declares the analytics sink the app reports to. Two general SendLog overloads carry a level and
 * a title, one of them with a single key and value. The other methods are named events whose
 * parameters carry what each event records, such as the IPlatformInfo, the Product, a firmware
 * Version, an update status, or the list of advertisement names seen when a connection times out
 * or fails.
 */
using System.Collections.Generic;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products;
using RENNONOR.Core.ViewModel;
using Diagnostics = System.Diagnostics;

namespace RENNONOR.Core.Analytics
{
	public interface IAnalyticsLogger
	{
		/// <summary>
		/// A Stopwatch is exposed for timing, but the interface does not tie StartTimeTimmer or
		/// StopTimeTimmer to it, so check the implementation before relying on either of them to
		/// drive it.
		/// </summary>
		Diagnostics.Stopwatch StartAppTimer { get; }

		bool IsProductFound { get; set; }

		void StartTimeTimmer();

		void StopTimeTimmer();

		void SendLog(AnalyticsLogLevel logLevel, string title);

		void SendLog(AnalyticsLogLevel logLevel, string title, string key, string value);

		void ProductNotFoundEvent();

		void DelayedloadEvent(string productName, Version fwVersion);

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

		void FirmwareUpdateEvent(IPlatformInfo platformInfo, Product product, Version fwVersionBeforeUpdate, FW_UPDATE_STATUS fwUpdateStatus);

		void SoftwareUpdateEvent(IPlatformInfo platformInfo, SW_UPDATE_STATUS swUpdateStatus);
	}
}
