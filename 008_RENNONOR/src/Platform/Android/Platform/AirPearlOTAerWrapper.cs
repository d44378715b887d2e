/*
 * Drives an over-the-air firmware update through a native OTAer object and reports its events back
 * to the app. Update casts the given devices to AWDevice, checks that they have native
 * identifiers, builds an OTAer with the image buffers and identifiers, and starts it with
 * ScanDevice. The wrapper is the OTAer's delegate, so progress, completion, failure and connection
 * priority requests arrive here and are passed to the public Action properties, which callers set
 * before Update. IsOtaStarted blocks overlapping runs and is cleared by OnComplete, OnFailed or
 * Stop.
 */
using System;
using Android.App;
using Android.Content.PM;

using Xamarin.Essentials;
using Xamarin.Forms;
using Java.Lang;
using Plugin.CurrentActivity;

using RENNONOR.Core;
using RENNONOR.Core.Platform;
using RENNONOR.Platform.Android.Bluetooth;
using RENNONOR.Presentation.Mobile.ViewModel.Utilities;

using OTAer = Com.Selrimex.Galdelio.OTAer;

[assembly: Xamarin.Forms.Dependency(typeof(RENNONOR.Platform.Android.Platform.AirPearlOTAerWrapper))]

namespace RENNONOR.Platform.Android.Platform
{
	public class AirPearlOTAerWrapper : Java.Lang.Object, IGaldeLioWrapper, Com.Selrimex.Galdelio.IOTAerDelegate
	{
		//delegates 
		public Action FeedWatchdog { get; set; }
		public Action<float> Updated { get; set; }
		public Action Completed { get; set; }
		public Action<AW_OTA_ERROR> Failed { get; set; }
		public Action<AW_OTA_MESSAGE> ForceDisconnect { get; set; }

		//internal
		private AWDevice LeftDevice { get; set; } = null;
		private AWDevice RightDevice { get; set; } = null;
		private OTAer OTAer { get; set; } = null;
		private bool OTAeFailed { get; set; } = false;
		private bool IsOtaStarted { get; set; } = false; 

		public void Update(bool isAirChatty, byte[] lImageBuf, byte[] rImageBuf, IIODevice leftDevice, IIODevice rightDevice)
		{
			// The casts throw InvalidCastException for devices that are not AWDevice; a null
			// passes through and is caught by the checks below.
			LeftDevice = (AWDevice)leftDevice;
			RightDevice = (AWDevice)rightDevice;
			// Reset on each call so that OnFailed reports only the first failure of this update.
			OTAeFailed = false;

			// A second call while an update is running only logs; the flag clears in
			// OnComplete, OnFailed or Stop.
			if (!IsOtaStarted)
			{
				IsOtaStarted = true;
				string lowerNI = string.Empty;
				string upperNI = string.Empty;

				if (isAirChatty)
				{
					Logger.I("RENNONOR Starting AirPearlOTA!!");
					// A failed check has already called OnFailed, which clears IsOtaStarted, so a
					// later Update can start again.
					if (!AirChattyChecks()) return;

					// In the single-device mode only the right device's identifier is used, passed
					// as the upper identifier; the lower one stays empty.
					upperNI = (string)RightDevice.NativeIdentifier;
					Logger.D($"Primary device native identifier: {upperNI},/n ");


				}
				else
				{
					Logger.I("RENNONOR Starting AirPearlOTA!!");

					if (!AirPearlChecks()) return;

					// In the two-device mode the right device supplies the lower identifier and
					// the left device the upper one.
					lowerNI = (string)RightDevice.NativeIdentifier;
					upperNI = (string)LeftDevice.NativeIdentifier;
					Logger.D($"Left device native identifier: {upperNI},/n Right device native identifier: {lowerNI}");
				}

				OTAer = new OTAer(isAirChatty, lImageBuf, rImageBuf, upperNI, lowerNI, CrossCurrentActivity.Current.AppContext);

				// The delegate is assigned before ScanDevice starts the update, so the library's
				// callbacks reach this wrapper.
				OTAer.Delegate = this;
				IsOtaStarted = true;
				OTAer.ScanDevice();
			}
			else
			{
				Logger.I("OTA Already started!!");
			}

		}

		public void Stop()
		{
			// Stop expects an OTAer created by Update; with none, the Dispose call throws a
			// NullReferenceException.
			OTAer.Dispose();
			OTAer = null;
			IsOtaStarted = false;
		}

		public void UnregisterIODeviceEventHandlers()
		{
		}

		// OTAer delegate implementation.
		public void OnRequestConnectionPriorityBalanced()
		{
			Logger.D();
			// The left device may be null in the single-device mode, so it is skipped then.
			LeftDevice?.RequestConnectionPriorityBalanced();
			// The right device is required in both modes, so it is called without a null check.
			RightDevice.RequestConnectionPriorityBalanced();

		}

		public void OnRequestConnectionPriorityHigh()
		{
			Logger.D();
			LeftDevice?.RequestConnectionPriorityHigh();
			RightDevice.RequestConnectionPriorityHigh();
		}

		public void OnRequestConnectionPriorityLowPower()
		{
			Logger.D();
			LeftDevice?.RequestConnectionPriorityLowPower();
			RightDevice.RequestConnectionPriorityLowPower();
		}

		public void OnWrite(byte[] buf, int id)
		{
		}

		public void OnComplete()
		{
			Logger.D();
			IsOtaStarted = false;
			Completed?.Invoke();
		}

		public void OnFailed(int progress, int reason, string logcat)
		{
			IsOtaStarted = false;
			var str = string.IsNullOrEmpty(logcat) ? string.Empty : logcat;

			// Only the first failure per Update reaches Failed; later OnFailed calls still clear
			// IsOtaStarted but are otherwise ignored.
			if (!OTAeFailed)
			{
				// The library's integer reason is cast to AW_OTA_ERROR for both the localised log
				// text and the Failed callback.
				var reasonInLocalString = RENNONOR.Presentation.Mobile.ViewModel.Utilities.Utilities.LocalizedName((AW_OTA_ERROR)reason);
				Logger.D($"OTA Failed at {progress}% Reason: {reasonInLocalString}");
				OTAeFailed = true;
				Failed?.Invoke((AW_OTA_ERROR)reason);
			}
		}

		public void OnProgressUpdate(float percent)
		{
			Logger.D($"Progress Percent: {percent}");
			// Each progress report feeds the watchdog before the percentage is forwarded to
			// Updated.
			FeedWatchdog?.Invoke();
			Updated?.Invoke(percent);
		}

		/// <summary>
		/// Single-device check: only the right device must exist with a native identifier; if not,
		/// it reports WRONG_PLATFORM at 0% through OnFailed.
		/// </summary>
		private bool AirChattyChecks()
		{
			if (RightDevice == null || RightDevice.NativeIdentifier == null)
			{
				Logger.E("FW Update: MainDevice is null");
				OnFailed(0, (int)AW_OTA_ERROR.WRONG_PLATFORM, string.Empty);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Two-device check: both devices need native identifiers, and the left one is checked
		/// first; the first missing one reports WRONG_PLATFORM at 0%.
		/// </summary>
		private bool AirPearlChecks()
		{
			if (LeftDevice == null || LeftDevice.NativeIdentifier == null)
			{
				Logger.E("FW Update: LDevice is null");
				OnFailed(0, (int)AW_OTA_ERROR.WRONG_PLATFORM, string.Empty);
				return false;
			}

			if (RightDevice == null || RightDevice.NativeIdentifier == null)
			{
				Logger.E("FW Update: RDevice is null");
				OnFailed(0, (int)AW_OTA_ERROR.WRONG_PLATFORM, string.Empty);
				return false;
			}

			return true;
		}
	}
}
