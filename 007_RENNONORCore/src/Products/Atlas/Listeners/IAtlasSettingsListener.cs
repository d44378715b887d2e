/*
 * Callback contract for Atlas headset settings. Most effects report a float level and a bool
 * enabled flag through separate methods. Modes arrive as NX_MODE, SSH_MODE and CHAT_BOOST_MODE
 * values, and the game, chat and mic paths each get their own MaxxAudioEqualizer callback. NX
 * additionally reports its cameras, head orientation and head measurements.
 */
using System.Collections.Generic;
using Xamarin.Forms;

namespace RENNONOR.Core.Products.Atlas.Listeners
{
	public interface IAtlasSettingsListener
	{
		void OnGameTrebleBoostLevelChanged(float level);
		void OnGameTrebleBoostEnabledChanged(bool enabled);

		void OnGameBassBoostLevelChanged(float level);
		void OnGameBassBoostEnabledChanged(bool enabled);

		void OnGameDialogBoostLevelChanged(float level);
		void OnGameDialogBoostEnabledChanged(bool enabled);

		void OnMicVolumeLevelChanged(float level);
		void OnMicMuteEnabledChanged(bool enabled);

		void OnMicNoiseGateThresholdChanged(float threshold);
		void OnMicNoiseGateEnabledChanged(bool enabled);

		void OnMicMonitoringLevelChanged(float level);
		void OnMicMonitoringEnabledChanged(bool enabled);

		/// <summary>
		/// The game/chat balance is a single float with no enabled flag, unlike the effects around
		/// it.
		/// </summary>
		void OnGameChatMixChanged(float mix);

		void OnMasterVolumeLevelChanged(float level);
		void OnMasterVolumeMuteEnabledChanged(bool enabled);

		void OnGameSpatializerEnabledChanged(bool enabled);

		void OnSHHModeChanged(SSH_MODE mode);
		void OnSHHEnabledChanged(bool enabled);
		void OnSHHLevelChanged(float level);

		void OnChatBoostModeChanged(CHAT_BOOST_MODE mode);
		void OnChatBoostEnabledChanged(bool enabled);

		void OnGameEqualizerChanged(MaxxAudioEqualizer equalizer);
		void OnChatEqualizerChanged(MaxxAudioEqualizer equalizer);
		void OnMicEqualizerChanged(MaxxAudioEqualizer equalizer);

		void OnNXEnabledChanged(bool enabled);
		void OnNXModeChanged(NX_MODE mode);
		void OnNXSelectedCameraChanged(NXCamera camera);
		void OnNXAvailableCamerasChanged(List<NXCamera> cameras);
		void OnNXHeadOrientationChanged(EulerAngles eulerAngles);
		/// <summary>
		/// Preview frames arrive as Xamarin.Forms ImageSource values, which is why that namespace
		/// is imported.
		/// </summary>
		void OnNXCameraPreviewChanged(ImageSource frame);
		void OnNXHeadCircumferenceChanged(float circumference);
		void OnNXHeadInterAuralChanged(float arc);
	}
}
