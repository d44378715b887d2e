/*
 * Receives change callbacks from the headset and copies each new value onto the child view model
 * that shows it. Connection, battery, mute and volume go to HeadsetDescriptionVM; boosts, ANC, mic
 * and SHH values go to DashboardHaloVM; EQ modes and presets go to EqualizerHaloVM, with some also
 * going to the dashboard; and shutoff, prompt, tone and button remapping go to CustomizeHaloVM.
 * Most handlers log the value and assign it. The advanced EQ handlers also choose which preset
 * slot the equalizer marks as selected, from the preset's index or an unsaved flag. The social
 * link commands further down share one lazily created DesktopSocialMediaManager.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using RENNONOR.Core;
using RENNONOR.Presentation.Desktop.Localization;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Endpoints;
using RENNONOR.Core.Products.Halo;
using static RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;
using static RENNONOR.Core.ViewModel.HaloViewModel.Types;
using RENNONOR.Presentation.Desktop.ViewModel.HomeViewModel.Halo;
using RENNONOR.Presentation.Desktop.ViewModel.Utilities;
using RENNONOR.Presentation.Desktop.ViewModel.Dialogs;

namespace RENNONOR.Presentation.Desktop.ViewModel.HomeViewModel.Halo
{
    public abstract partial class HomeHaloViewModel
    {
        public void ToggleMasterVolumeMute()
        {
            Logger.D("","C:\\action-runners\\RENNONOR-WPF\\_work\\rennonor\\rennonor\\rennonor\\RENNONOR.Presentation.Desktop\\ViewModel\\HomeViewModel\\Halo\\HomeHaloIHaloSettingsListenerViewModel.cs","ToggleMasterVolumeMute",33);
            // Inverts the mute flag currently held by HeadsetDescriptionVM, so true becomes false
            // and the reverse; nothing else is updated here.
            HeadsetDescriptionVM.IsVolumeMute = !HeadsetDescriptionVM.IsVolumeMute;
        }

        public void OnTXStateChanged(TX_STATE state)
        {
            Logger.D($"  {state}", "C:\\action-runners\\RENNONOR-WPF\\_work\\rennonor\\rennonor\\rennonor\\RENNONOR.Presentation.Desktop\\ViewModel\\HomeViewModel\\Halo\\HomeHaloIHaloSettingsListenerViewModel.cs", "OnTXStateChanged", 40);
            // Any state other than DISCONNECTED, whatever it is, sets IsConnected and the
            // Connected label.
            HeadsetDescriptionVM.IsConnected = state != TX_STATE.DISCONNECTED;
            HeadsetDescriptionVM.ConnectionStatus = state == TX_STATE.DISCONNECTED ? Localized.Disconnected : Localized.Connected;
            // The raw state is forwarded after the flag and label are set, so HeadsetDescriptionVM
            // can react to the specific state.
            HeadsetDescriptionVM.OnTXStateChanged(state);
        }

        public void OnBatteryInfoChanged(BatteryInfo info)
        {
            Logger.D($"  {info}", "C:\\action-runners\\RENNONOR-WPF\\_work\\rennonor\\rennonor\\rennonor\\RENNONOR.Presentation.Desktop\\ViewModel\\HomeViewModel\\Halo\\HomeHaloIHaloSettingsListenerViewModel.cs", "OnBatteryInfoChanged", 53);
            // Only PercentFull is taken from the battery info; its other contents are ignored
            // here.
            HeadsetDescriptionVM.BatteryPercent = info.PercentFull;
        }

        public void OnTrebleBoostLevelChanged(float level)
        {
            Logger.D($"  {level}", "C:\\action-runners\\RENNONOR-WPF\\_work\\rennonor\\rennonor\\rennonor\\RENNONOR.Presentation.Desktop\\ViewModel\\HomeViewModel\\Halo\\HomeHaloIHaloSettingsListenerViewModel.cs", "OnTrebleBoostLevelChanged", 60);
            // Treble, bass and dialog boost levels are stored on DashboardHaloVM as received, with
            // no range check or conversion at this level.
            DashboardHaloVM.TrebleBoostLevel = level;
        }

        public void OnBassBoostLevelChanged(float level)
        {
            Logger.D($"  {level}", "C:\\action-runners\\RENNONOR-WPF\\_work\\rennonor\\rennonor\\rennonor\\RENNONOR.Presentation.Desktop\\ViewModel\\HomeViewModel\\Halo\\HomeHaloIHaloSettingsListenerViewModel.cs", "OnBassBoostLevelChanged", 67);
            DashboardHaloVM.BassBoostLevel = level;
        }

        public void OnDialogBoostLevelChanged(float level)
        {
            Logger.D($"  {level}", "C:\\action-runners\\RENNONOR-WPF\\_work\\rennonor\\rennonor\\rennonor\\RENNONOR.Presentation.Desktop\\ViewModel\\HomeViewModel\\Halo\\HomeHaloIHaloSettingsListenerViewModel.cs", "OnDialogBoostLevelChanged", 74);
            DashboardHaloVM.InGameDialogBoostLevel = level;
        }

        public void OnANCLevelChanged(float level)
        {
            Logger.D($"  {level}", "C:\\action-runners\\RENNONOR-WPF\\_work\\rennonor\\rennonor\\rennonor\\RENNONOR.Presentation.Desktop\\ViewModel\\HomeViewModel\\Halo\\HomeHaloIHaloSettingsListenerViewModel.cs", "OnANCLevelChanged", 81);
            // ANC level and ANC on/off arrive as separate callbacks and are stored in separate
            // properties, so one can change without the other.
            DashboardHaloVM.ActiveNoiseCancellationLevel = level;
        }

        public void OnANCEnabledChanged(bool active)
        {
            Logger.D($"  {active}", "C:\\action-runners\\RENNONOR-WPF\\_work\\rennonor\\rennonor\\rennonor\\RENNONOR.Presentation.Desktop\\ViewModel\\HomeViewModel\\Halo\\HomeHaloIHaloSettingsListenerViewModel.cs", "OnANCEnabledChanged", 88);
            DashboardHaloVM.IsANCEnabled = active;
        }

        public void OnGameVolumeChanged(float level)
        {
            Logger.D($"  {level}", "C:\\action-runners\\RENNONOR-WPF\\_work\\rennonor\\rennonor\\rennonor\\RENNONOR.Presentation.Desktop\\ViewModel\\HomeViewModel\\Halo\\HomeHaloIHaloSettingsListenerViewModel.cs", "OnGameVolumeChanged", 95);
            // Game volume and master volume both write the same VolumeValue, so whichever callback
            // arrives last decides the volume shown.
            HeadsetDescriptionVM.VolumeValue = level;
        }

        public void OnMasterVolumeChanged(float level)
        {
            Logger.D($"  {level}", "C:\\action-runners\\RENNONOR-WPF\\_work\\rennonor\\rennonor\\rennonor\\RENNONOR.Presentation.Desktop\\ViewModel\\HomeViewModel\\Halo\\HomeHaloIHaloSettingsListenerViewModel.cs", "OnMasterVolumeChanged", 102);
            HeadsetDescriptionVM.VolumeValue = level;
        }

        public void OnMicNoiseGateEnabledChanged(bool enabled)
        {
            Logger.D($"  {enabled}", "C:\\action-runners\\RENNONOR-WPF\\_work\\rennonor\\rennonor\\rennonor\\RENNONOR.Presentation.Desktop\\ViewModel\\HomeViewModel\\Halo\\HomeHaloIHaloSettingsListenerViewModel.cs", "OnMicNoiseGateEnabledChanged", 109);
            // Noise gate on/off and threshold likewise arrive separately and are stored without
            // checks.
            DashboardHaloVM.IsMicNoiseGateEnabled = enabled;
        }

        public void OnMicNoiseGateThresholdChanged(float threshold)
        {
            Logger.D($"  {threshold}", "C:\\action-runners\\RENNONOR-WPF\\_work\\rennonor\\rennonor\\rennonor\\RENNONOR.Presentation.Desktop\\ViewModel\\HomeViewModel\\Halo\\HomeHaloIHaloSettingsListenerViewModel.cs", "OnMicNoiseGateThresholdChanged", 116);
            DashboardHaloVM.MicNoiseGateLevel = threshold;
        }

        public void OnMicMonitorEnabledChanged(bool enabled)
        {
            Logger.D($"  {enabled}", "C:\\action-runners\\RENNONOR-WPF\\_work\\rennonor\\rennonor\\rennonor\\RENNONOR.Presentation.Desktop\\ViewModel\\HomeViewModel\\Halo\\HomeHaloIHaloSettingsListenerViewModel.cs", "OnMicMonitorEnabledChanged", 123);
            DashboardHaloVM.IsMicMonitoringEnabled = enabled;
        }

        public void OnMicMonitorLevelChanged(float level)
        {
            // The only handler here that assigns a value without logging it first.
            DashboardHaloVM.MicMonitoringVolumeLevel = level;
        }

        public void OnSHHEnabledChanged(bool active)
        {
            Logger.D($"  {active}", "C:\\action-runners\\RENNONOR-WPF\\_work\\rennonor\\rennonor\\rennonor\\RENNONOR.Presentation.Desktop\\ViewModel\\HomeViewModel\\Halo\\HomeHaloIHaloSettingsListenerViewModel.cs", "OnSHHEnabledChanged", 134);
            DashboardHaloVM.IsSHHEnabled = active;
        }

        public void OnSHHLevelChanged(float level)
        {
            Logger.D($"  {level}", "C:\\action-runners\\RENNONOR-WPF\\_work\\rennonor\\rennonor\\rennonor\\RENNONOR.Presentation.Desktop\\ViewModel\\HomeViewModel\\Halo\\HomeHaloIHaloSettingsListenerViewModel.cs", "OnSHHLevelChanged", 141);
            DashboardHaloVM.SHHLevel = level;
        }

        public void OnSHHPresetChanged(SHH_PRESET preset)
        {
            Logger.D($"  {preset}", "C:\\action-runners\\RENNONOR-WPF\\_work\\rennonor\\rennonor\\rennonor\\RENNONOR.Presentation.Desktop\\ViewModel\\HomeViewModel\\Halo\\HomeHaloIHaloSettingsListenerViewModel.cs", "OnSHHPresetChanged", 148);
            // The preset is handed to the SHH presets action rather than stored in a property, so
            // that action decides how the selection is shown.
            DashboardHaloVM.SHHPresetsAction.OnFunctionChanged(preset);
        }

        public void OnMicSensitivityLevelChanged(float level)
        {
            Logger.D($"  {level}", "C:\\action-runners\\RENNONOR-WPF\\_work\\rennonor\\rennonor\\rennonor\\RENNONOR.Presentation.Desktop\\ViewModel\\HomeViewModel\\Halo\\HomeHaloIHaloSettingsListenerViewModel.cs", "OnMicSensitivityLevelChanged", 155);
            DashboardHaloVM.MicSensitivityLevel = level;
        }

        public void OnIsSaveAdvancedPresetEnable(bool enable, AUDIO_PATH path)
        {
            
        }

        public void OnGameEQModeChanged(EQ_MODE mode)
        {
            Logger.D($" : {mode}", "C:\\action-runners\\RENNONOR-WPF\\_work\\rennonor\\rennonor\\rennonor\\RENNONOR.Presentation.Desktop\\ViewModel\\HomeViewModel\\Halo\\HomeHaloIHaloSettingsListenerViewModel.cs", "OnGameEQModeChanged", 174);
            // Returns before any UI change when no Halo product is set, because both branches
            // below read the current EQ from HaloProduct.
            if (HaloProduct == null)
                return;

            // Switching to basic mode re-applies the stored basic preset. Any other mode
            // re-applies the active advanced EQ and marks it unsaved when its Index equals
            // UNSAVED_GAME_INDX. A null active EQ yields a null Index, which never equals the
            // constant, so it is passed as not unsaved.
            if (mode == EQ_MODE.BASIC)
            {
                OnGameBasicEQChanged(HaloProduct.GameBasicEQ);
                // IsBasicGameActive is set after the preset is re-applied: true for basic and
                // false for every other mode.
                DashboardHaloVM.IsBasicGameActive = true;
            }
            else
            {
                OnActiveGameAdvancedEQChanged(HaloProduct.ActiveGameAdvancedEQ, HaloProduct.ActiveGameAdvancedEQ?.Index  == HaloProduct.UNSAVED_GAME_INDX);
                DashboardHaloVM.IsBasicGameActive = false;
            }

            // The equalizer's mode selector is told last, after the dashboard flag and the preset
            // have been refreshed.
            EqualizerHaloVM.IEqualizerPresetsAction.OnEQModeChanged(AUDIO_PATH.GAME, mode);
        }

        public void OnGameBasicEQChanged(GAME_BASIC_EQ preset)
        {
            Logger.D($"  {preset}", "C:\\action-runners\\RENNONOR-WPF\\_work\\rennonor\\rennonor\\rennonor\\RENNONOR.Presentation.Desktop\\ViewModel\\HomeViewModel\\Halo\\HomeHaloIHaloSettingsListenerViewModel.cs", "OnGameBasicEQChanged", 196);
            if (HaloProduct == null)
                return;
            
            // Only the dashboard's game preset selector changes; the mic and Bluetooth basic
            // handlers, by contrast, also move the equalizer's slot.
            DashboardHaloVM.GamePresetsAction.Mode = preset;
        }

        public void OnActiveGameAdvancedEQChanged(AdvancedEQ preset, bool isUnsaved)
        {
            Logger.D($"  {preset}", "C:\\action-runners\\RENNONOR-WPF\\_work\\rennonor\\rennonor\\rennonor\\RENNONOR.Presentation.Desktop\\ViewModel\\HomeViewModel\\Halo\\HomeHaloIHaloSettingsListenerViewModel.cs", "OnActiveGameAdvancedEQChanged", 204);
            if (HaloProduct == null)
                return;

            // A saved preset is selected only when it has an Index that HaloProduct accepts as a
            // valid game index, and its IndexPadding value is the slot handed to the equalizer.
            // Without a valid index, an unsaved preset falls back to the slot passed below;
            // otherwise the selection is left as it was.
            if (preset != null && preset.Index != null && HaloProduct.CheckIfGameIndexIsValid(preset.Index.Value))
            {
                EqualizerHaloVM.IEqualizerPresetsAction.SetMode(HaloProduct, AUDIO_PATH.GAME, preset.IndexPadding.Value);
            }
            else if (isUnsaved)
            {
                EqualizerHaloVM.IEqualizerPresetsAction.SetMode(HaloProduct, AUDIO_PATH.GAME, 17); // Unsaved index
            }

            // The preset is passed on whichever branch ran, even when it is null.
            EqualizerHaloVM.OnActiveAdvancedEQChanged(AUDIO_PATH.GAME, preset);
        }

        public void OnAllSavedGameAdvancedEQsChanged(Dictionary<int, AdvancedEQ> presets)
        {
            // The saved presets are only counted for the log; the dictionary is neither stored nor
            // shown.
            Logger.D($"Receiving {presets.Count} presets.", "C:\\action-runners\\RENNONOR-WPF\\_work\\rennonor\\rennonor\\rennonor\\RENNONOR.Presentation.Desktop\\ViewModel\\HomeViewModel\\Halo\\HomeHaloIHaloSettingsListenerViewModel.cs", "OnAllSavedGameAdvancedEQsChanged", 228);
        }

        public void OnMicMuteEnabledChanged(bool enabled)
        {
            Logger.D($" {enabled}", "C:\\action-runners\\RENNONOR-WPF\\_work\\rennonor\\rennonor\\rennonor\\RENNONOR.Presentation.Desktop\\ViewModel\\HomeViewModel\\Halo\\HomeHaloIHaloSettingsListenerViewModel.cs", "OnMicMuteEnabledChanged", 235);
            // Mic mute is mirrored to both the equalizer and dashboard view models so both tabs
            // show the same state.
            EqualizerHaloVM.IsMicMuteEnabled = enabled;
            DashboardHaloVM.IsMicMuteEnabled = enabled;
        }

        public void OnMicEQModeChanged(EQ_MODE mode)
        {
            Logger.D($" {mode}", "C:\\action-runners\\RENNONOR-WPF\\_work\\rennonor\\rennonor\\rennonor\\RENNONOR.Presentation.Desktop\\ViewModel\\HomeViewModel\\Halo\\HomeHaloIHaloSettingsListenerViewModel.cs", "OnMicEQModeChanged", 243);
            // Unlike the game handler, the mic and Bluetooth mode handlers only pass the mode to
            // the equalizer and do not re-apply a stored preset.
            EqualizerHaloVM.IEqualizerPresetsAction.OnEQModeChanged(AUDIO_PATH.MIC, mode);
        }

        public void OnMicBasicEQChanged(MIC_BASIC_EQ preset)
        {
            Logger.D($" {preset}", "C:\\action-runners\\RENNONOR-WPF\\_work\\rennonor\\rennonor\\rennonor\\RENNONOR.Presentation.Desktop\\ViewModel\\HomeViewModel\\Halo\\HomeHaloIHaloSettingsListenerViewModel.cs", "OnMicBasicEQChanged", 250);
            DashboardHaloVM.MicPresetsAction.Mode = preset;
            // The basic preset's enum value, cast to byte, is the slot number given to the
            // equalizer; for example, a member whose value is 2 selects slot 2.
            EqualizerHaloVM.IEqualizerPresetsAction.SetMode(HaloProduct, AUDIO_PATH.MIC, (byte) preset);
        }

        public void OnActiveMicAdvancedEQChanged(AdvancedEQ preset, bool isUnsaved)
        {
            Logger.D($" {preset}", "C:\\action-runners\\RENNONOR-WPF\\_work\\rennonor\\rennonor\\rennonor\\RENNONOR.Presentation.Desktop\\ViewModel\\HomeViewModel\\Halo\\HomeHaloIHaloSettingsListenerViewModel.cs", "OnActiveMicAdvancedEQChanged", 261);
            if (HaloProduct == null)
                return;

            // Unlike the game handler, any non-null Index is accepted without a validity check,
            // and its IndexPadding value becomes the slot.
            if (preset.Index != null)
            {
                EqualizerHaloVM.IEqualizerPresetsAction.SetMode(HaloProduct, AUDIO_PATH.MIC, preset.IndexPadding.Value);
            }
            else if (isUnsaved)
            {
                // Index 4 == CUSTOM 
                EqualizerHaloVM.IEqualizerPresetsAction.SetMode(HaloProduct, AUDIO_PATH.MIC, 4);
                // MIC_OPTION_PRESET.CUSTOM is converted to MIC_BASIC_EQ through its underlying
                // value, so the two enums must agree on that value for the dashboard to show the
                // custom preset.
                DashboardHaloVM.MicPresetsAction.Mode = (MIC_BASIC_EQ)MIC_OPTION_PRESET.CUSTOM;
            }

            // Runs even when neither branch did: a preset with no index that is not unsaved leaves
            // the slot unchanged but still reaches the equalizer.
            EqualizerHaloVM.OnActiveAdvancedEQChanged(AUDIO_PATH.MIC, preset);
        }

        public void OnAllSavedMicAdvancedEQsChanged(Dictionary<int, AdvancedEQ> presets)
        {
            Logger.D($"Receiving {presets.Count} presets.", "C:\\action-runners\\RENNONOR-WPF\\_work\\rennonor\\rennonor\\rennonor\\RENNONOR.Presentation.Desktop\\ViewModel\\HomeViewModel\\Halo\\HomeHaloIHaloSettingsListenerViewModel.cs", "OnAllSavedMicAdvancedEQsChanged", 287);
        }

        public void OnBluetoothEQModeChanged(EQ_MODE mode)
        {
            Logger.D($"  {mode}", "C:\\action-runners\\RENNONOR-WPF\\_work\\rennonor\\rennonor\\rennonor\\RENNONOR.Presentation.Desktop\\ViewModel\\HomeViewModel\\Halo\\HomeHaloIHaloSettingsListenerViewModel.cs", "OnBluetoothEQModeChanged", 294);
            EqualizerHaloVM.IEqualizerPresetsAction.OnEQModeChanged(AUDIO_PATH.BLUETOOTH, mode);
        }

        public void OnBluetoothBasicEQChanged(BLUETOOTH_BASIC_EQ preset)
        {
            Logger.D($" {preset}", "C:\\action-runners\\RENNONOR-WPF\\_work\\rennonor\\rennonor\\rennonor\\RENNONOR.Presentation.Desktop\\ViewModel\\HomeViewModel\\Halo\\HomeHaloIHaloSettingsListenerViewModel.cs", "OnBluetoothBasicEQChanged", 301);
            if (HaloProduct == null)
                return;

            // Returns without change when no product is set; otherwise the enum value becomes the
            // slot, as in the mic basic handler.
            EqualizerHaloVM.IEqualizerPresetsAction.SetMode(HaloProduct, AUDIO_PATH.BLUETOOTH, (byte) preset);
        }

        public void OnActiveBluetoothAdvancedEQChanged(AdvancedEQ preset, bool isUnsaved)
        {
            Logger.D($" {preset}", "C:\\action-runners\\RENNONOR-WPF\\_work\\rennonor\\rennonor\\rennonor\\RENNONOR.Presentation.Desktop\\ViewModel\\HomeViewModel\\Halo\\HomeHaloIHaloSettingsListenerViewModel.cs", "OnActiveBluetoothAdvancedEQChanged", 309);
            if (HaloProduct == null)
                return;

            // Chooses the slot the same way as the mic handler, but nothing on the dashboard is
            // changed for Bluetooth.
            if (preset.Index != null)
            {
                EqualizerHaloVM.IEqualizerPresetsAction.SetMode(HaloProduct, AUDIO_PATH.BLUETOOTH, preset.IndexPadding.Value);
            }
            else if (isUnsaved)
            {
                // Index 4 == CUSTOM 
                EqualizerHaloVM.IEqualizerPresetsAction.SetMode(HaloProduct, AUDIO_PATH.BLUETOOTH, 4);
            }

            EqualizerHaloVM.OnActiveAdvancedEQChanged(AUDIO_PATH.BLUETOOTH, preset);
        }

        public void OnAllSavedBluetoothAdvancedEQsChanged(Dictionary<int, AdvancedEQ> presets)
        {
            // Logs the dictionary object itself rather than a count, so the log shows the
            // dictionary's type name, not its entries.
            Logger.D($" {presets}", "C:\\action-runners\\RENNONOR-WPF\\_work\\rennonor\\rennonor\\rennonor\\RENNONOR.Presentation.Desktop\\ViewModel\\HomeViewModel\\Halo\\HomeHaloIHaloSettingsListenerViewModel.cs", "OnAllSavedBluetoothAdvancedEQsChanged", 333);
        }

        public void OnAutoShutoffTimeChanged(byte time)
        {
            Logger.D($" : {time}", "C:\\action-runners\\RENNONOR-WPF\\_work\\rennonor\\rennonor\\rennonor\\RENNONOR.Presentation.Desktop\\ViewModel\\HomeViewModel\\Halo\\HomeHaloIHaloSettingsListenerViewModel.cs", "OnAutoShutoffTimeChanged", 341);
            // The raw byte is cast to AUTO_SHUTOFF_TIME; a byte with no matching member still
            // passes through as an unnamed enum value.
            CustomizeHaloVM.AutoShutOffPresetsAction.OnFunctionChanged((AUTO_SHUTOFF_TIME)time);
        }

        public void OnVoicePromptsLevelChanged(float level)
        {
            Logger.D($" : {level}", "C:\\action-runners\\RENNONOR-WPF\\_work\\rennonor\\rennonor\\rennonor\\RENNONOR.Presentation.Desktop\\ViewModel\\HomeViewModel\\Halo\\HomeHaloIHaloSettingsListenerViewModel.cs", "OnVoicePromptsLevelChanged", 348);
            // Voice prompt and tone levels are stored on CustomizeHaloVM as received.
            CustomizeHaloVM.VoicePromptsLevel = level;
        }

        public void OnTonesLevelChanged(float level)
        {
            Logger.D($" : {level}", "C:\\action-runners\\RENNONOR-WPF\\_work\\rennonor\\rennonor\\rennonor\\RENNONOR.Presentation.Desktop\\ViewModel\\HomeViewModel\\Halo\\HomeHaloIHaloSettingsListenerViewModel.cs", "OnTonesLevelChanged", 355);
            CustomizeHaloVM.TonesLevel = level;
        }

        public void OnConsoleModeRemappableButtonFunctionChanged(REMAPPABLE_BUTTON_FUNCTION function)
        {
            Logger.D($" {function}", "C:\\action-runners\\RENNONOR-WPF\\_work\\rennonor\\rennonor\\rennonor\\RENNONOR.Presentation.Desktop\\ViewModel\\HomeViewModel\\Halo\\HomeHaloIHaloSettingsListenerViewModel.cs", "OnConsoleModeRemappableButtonFunctionChanged", 362);
            // Console and PC modes each have separate button and wheel preset actions. Button
            // functions go to the button action and encoder functions to the wheel action.
            CustomizeHaloVM.ConsoleModePresetAction.OnFunctionChanged(function);
        }

        public void OnConsoleModeRemappableEncoderFunctionChanged(REMAPPABLE_ENCODER_FUNCTION function)
        {
            Logger.D($" {function}", "C:\\action-runners\\RENNONOR-WPF\\_work\\rennonor\\rennonor\\rennonor\\RENNONOR.Presentation.Desktop\\ViewModel\\HomeViewModel\\Halo\\HomeHaloIHaloSettingsListenerViewModel.cs", "OnConsoleModeRemappableEncoderFunctionChanged", 369);
            CustomizeHaloVM.ConsoleWheelPresetAction.OnFunctionChanged(function);
        }

        public void OnPCModeRemappableButtonFunctionChanged(REMAPPABLE_BUTTON_FUNCTION function)
        {
            Logger.D($" {function}", "C:\\action-runners\\RENNONOR-WPF\\_work\\rennonor\\rennonor\\rennonor\\RENNONOR.Presentation.Desktop\\ViewModel\\HomeViewModel\\Halo\\HomeHaloIHaloSettingsListenerViewModel.cs", "OnPCModeRemappableButtonFunctionChanged", 376);
            CustomizeHaloVM.PCModePresetAction.OnFunctionChanged(function);
        }

        public void OnPCModeRemappableEncoderFunctionChanged(REMAPPABLE_ENCODER_FUNCTION function)
        {
            Logger.D($" : {function}", "C:\\action-runners\\RENNONOR-WPF\\_work\\rennonor\\rennonor\\rennonor\\RENNONOR.Presentation.Desktop\\ViewModel\\HomeViewModel\\Halo\\HomeHaloIHaloSettingsListenerViewModel.cs", "OnPCModeRemappableEncoderFunctionChanged", 383);
            CustomizeHaloVM.PCWheelPresetAction.OnFunctionChanged(function);
        }

        /// <summary>
        /// This callback and the next two only log their value; no view model is changed.
        /// </summary>
        public void OnConsoleConnectionChanged(bool isConnected)
        {

            Logger.D($" {isConnected}", "C:\\action-runners\\RENNONOR-WPF\\_work\\rennonor\\rennonor\\rennonor\\RENNONOR.Presentation.Desktop\\ViewModel\\HomeViewModel\\Halo\\HomeHaloIHaloSettingsListenerViewModel.cs", "OnConsoleConnectionChanged", 392);
        }

        public void OnConsoleRadioLinkActiveChanged(bool active)
        {
            Logger.D($" {active}", "C:\\action-runners\\RENNONOR-WPF\\_work\\rennonor\\rennonor\\rennonor\\RENNONOR.Presentation.Desktop\\ViewModel\\HomeViewModel\\Halo\\HomeHaloIHaloSettingsListenerViewModel.cs", "OnConsoleRadioLinkActiveChanged", 397);
        }

        public void OnGameLevelChanged(float level)
        {
            Logger.D($" {level}", "C:\\action-runners\\RENNONOR-WPF\\_work\\rennonor\\rennonor\\rennonor\\RENNONOR.Presentation.Desktop\\ViewModel\\HomeViewModel\\Halo\\HomeHaloIHaloSettingsListenerViewModel.cs", "OnGameLevelChanged", 402);
        }

        /// <summary>
        /// Command backing fields, filled on the first read of the matching command properties
        /// further down.
        /// </summary>
        ICommand _twitterClickedCommand;
        ICommand _instagramClickedCommand;
        ICommand _facebookClickedCommand;
        ICommand _youTubeClickedCommand;
        ICommand _discordClickedCommand;
        ICommand _blogClickedCommand;
        ICommand _twitchClickedCommand;

        public async Task TwitterClicked()
        {
            // The manager is created by whichever link handler runs first, then shared by every
            // link handler and OpenBrowserInApp.
            if (_socialMediaManager == null)
            {
                _socialMediaManager = new DesktopSocialMediaManager();
            }

            await _socialMediaManager.TwitterClicked();
        }
        public async Task InstagramClicked()
        {
            if (_socialMediaManager == null)
            {
                _socialMediaManager = new DesktopSocialMediaManager();
            }

            await _socialMediaManager.InstagramClicked();
        }
        public async Task FacebookClicked()
        {
            if (_socialMediaManager == null)
            {
                _socialMediaManager = new DesktopSocialMediaManager();
            }

            await _socialMediaManager.FacebookClicked();
        }
        public async Task YouTubeClicked()
        {
            if (_socialMediaManager == null)
            {
                _socialMediaManager = new DesktopSocialMediaManager();
            }

            await _socialMediaManager.YouTubeClicked();
        }
        public async Task DiscordClicked()
        {
            if (_socialMediaManager == null)
            {
                _socialMediaManager = new DesktopSocialMediaManager();
            }

            await _socialMediaManager.DiscordClicked();
        }
        public async Task SelriMexBlogClicked()
        {
            if (_socialMediaManager == null)
            {
                _socialMediaManager = new DesktopSocialMediaManager();
            }

            await _socialMediaManager.SelriMexBlogClicked();
        }
        public async Task TwitchClicked()
        {
            if (_socialMediaManager == null)
            {
                _socialMediaManager = new DesktopSocialMediaManager();
            }

            await _socialMediaManager.TwitchClicked();
        }
        /// <summary>
        /// Opens any given address through the same shared manager, passing the uri on unchanged.
        /// </summary>
        public async Task OpenBrowserInApp(string uri)
        {
            if (_socialMediaManager == null)
            {
                _socialMediaManager = new DesktopSocialMediaManager();
            }

            await _socialMediaManager.OpenBrowserInApp(uri);
        }

        public ICommand TwitterClickedCommand
        {
            get
            {
                // The async lambda becomes the command's action, so the click returns as soon as
                // the awaited call yields. Like the other commands, it is created once and cached.
                return _twitterClickedCommand = _twitterClickedCommand ?? new Xamarin.Forms.Command(async () => await TwitterClicked());
            }
        }
        public ICommand InstagramClickedCommand
        {
            get
            {
                return _instagramClickedCommand = _instagramClickedCommand ?? new Xamarin.Forms.Command(async () => await InstagramClicked());
            }
        }
        public ICommand FacebookClickedCommand
        {
            get
            {
                return _facebookClickedCommand = _facebookClickedCommand ?? new Xamarin.Forms.Command(async () => await FacebookClicked());
            }
        }
        public ICommand YouTubeClickedCommand
        {
            get
            {
                return _youTubeClickedCommand =  _youTubeClickedCommand ?? new Xamarin.Forms.Command(async () => await YouTubeClicked());
            }
        }
        public ICommand DiscordClickedCommand
        {
            get
            {
                return _discordClickedCommand = _discordClickedCommand ?? new Xamarin.Forms.Command(async () => await DiscordClicked());
            }
        }
        public ICommand BlogClickedCommand
        {
            get
            {
                // The blog command calls SelriMexBlogClicked, although the command and method
                // names differ.
                return _blogClickedCommand = _blogClickedCommand ?? new Xamarin.Forms.Command(async () => await SelriMexBlogClicked());
            }
        }
        public ICommand TwitchClickedCommand
        {
            get
            {
                return _twitchClickedCommand = _twitchClickedCommand ?? new Xamarin.Forms.Command(async () => await TwitchClicked());
            }
        }
    }
}
