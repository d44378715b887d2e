/*
 * Updates left and right images on two devices; each callback passes the wrapper itself, which
 * lets one handler serve several instances.
 */
using System;

namespace RENNONOR.Core.Platform
{
	public interface IAirPearlOTAerWrapper
	{
		Action<IAirPearlOTAerWrapper, float> Updated { get; set; }

		Action<IAirPearlOTAerWrapper> Completed { get; set; }

		Action<IAirPearlOTAerWrapper, AW_OTA_ERROR> Failed { get; set; }

		void Update(byte[] lImageBuf, byte[] rImageBuf, IIODevice lDevice, IIODevice rDevice);

		void UnregisterIODeviceEventHandlers();
	}
}
