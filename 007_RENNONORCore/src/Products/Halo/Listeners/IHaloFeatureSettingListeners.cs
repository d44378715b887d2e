/*
 * Narrow callback interfaces, each for one Halo feature, so an implementer can receive that
 * feature's changes without implementing the full IHaloSettingsListener. Their protocol enums come
 * from the DIAG constants.
 */
using System.Collections.Generic;

namespace RENNONOR.Core.Products.Halo.Listeners
{
	public interface IHaloAdvancedEQSettingsListener
	{
		void OnIsSaveAdvancedPresetEnable(bool enable, IOMessages.DIAG.Constants.AUDIO_PATH path);
		/// <summary>
		/// Each path reports its active curve with an isUnsaved flag, and its saved curves as a
		/// dictionary keyed by int.
		/// </summary>
		void OnActiveGameAdvancedEQChanged(AdvancedEQ eq, bool isUnsaved);
		void OnAllSavedGameAdvancedEQsChanged(Dictionary<int, AdvancedEQ> eqs);
		void OnActiveMicAdvancedEQChanged(AdvancedEQ eq, bool isUnsaved);
		void OnAllSavedMicAdvancedEQsChanged(Dictionary<int, AdvancedEQ> eqs);
		void OnActiveBluetoothAdvancedEQChanged(AdvancedEQ eq, bool isUnsaved);
		void OnAllSavedBluetoothAdvancedEQsChanged(Dictionary<int, AdvancedEQ> eqs);
	}

	public interface IHaloPSettingsListener
	{
		void OnChatBoostEnabledChanged(bool enabled);
		void OnGameChatMixLevelChanged(float level);
	}

	public interface IHaloRemappableEncoderSettingListener
	{
		/// <summary>
		/// The TX_STATE argument tells which mapping changed, where IHaloSettingsListener uses
		/// separate console and PC methods instead.
		/// </summary>
		void OnRemappableEncoderFunctionChanged(IOMessages.DIAG.Constants.REMAPPABLE_ENCODER_FUNCTION function, IOMessages.DIAG.Constants.TX_STATE state);
	}

	public interface IHaloRemappableButtonSettingListener
	{
		void OnRemappableButtonFunctionChanged(IOMessages.DIAG.Constants.REMAPPABLE_BUTTON_FUNCTION funciton, IOMessages.DIAG.Constants.TX_STATE state);
	}

	public interface IHaloSHHPresetSettingListener
	{
		void OnSHHPresetChanged(IOMessages.DIAG.Constants.SHH_PRESET preset);
	}

	public interface IHaloAutoShutOffSettingListener
	{
		void OnAutoShutoffTimeChanged(byte time);
	}
}
