/*
 * Like the AirPearl updater, but with an isAirChatty switch, a FeedWatchdog callback and Stop; its
 * callbacks do not pass the wrapper.
 */
using System;

namespace RENNONOR.Core.Platform
{
	public interface IGaldeLioWrapper
	{
		Action FeedWatchdog { get; set; }

		Action<float> Updated { get; set; }

		Action Completed { get; set; }

		Action<AW_OTA_ERROR> Failed { get; set; }

		void Update(bool isAirChatty, byte[] lImageBuf, byte[] rImageBuf, IIODevice lDevice, IIODevice rDevice);

		void Stop();

		void UnregisterIODeviceEventHandlers();
	}
}
