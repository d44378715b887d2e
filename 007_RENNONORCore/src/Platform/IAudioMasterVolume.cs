/*
 * Master volume level and mute, with a set-only change callback and a register/unregister pair.
 */
using System;

namespace RENNONOR.Core.Platform
{
	public interface IAudioMasterVolume
	{
		float MasterVolumeLevel { get; set; }

		bool MuteMasterVolume { get; set; }

		Action<float> OnVolumeNotification { set; }

		void RegisterVolumeNotification();

		void UnregisterVolumeNotification();
	}
}
