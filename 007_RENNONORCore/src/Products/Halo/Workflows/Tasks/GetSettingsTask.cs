/*
 * Reads a Halo headset's current settings over DIAG messages and turns the reply into a set of
 * ProductSetting objects, adding to the inherited GetDIAGSettingsTask flow. StartExecution picks a
 * path from the applied setting in the input. Read-only EQ mode settings that need verification
 * ask for the active NBand EQ values of their audio path, other settings that need verification
 * run the base settings request, and settings without that need finish at once. OnResponseReceived
 * writes an NBand reply into the applied setting and passes other replies to the base, which calls
 * Settings to build the set. OnMessageFailed adds resends, and these are counted only while the
 * app is loading.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using RENNONOR.Core.Products.Halo.HaloP;
using RENNONOR.Core.Products.Halo.HaloX;
using RENNONOR.Core.Products.Halo.IOMessages.DIAG;
using RENNONOR.Core.Products.Halo.IOMessages.DIAGNBand;
using RENNONOR.Core.Products.Halo.Settings;
using RENNONOR.Core.Products.Halo.Settings.NBand;
using RENNONOR.Core.Products.IOMessages;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.Tasks;
using ChatBoostEnabledSetting = RENNONOR.Core.Products.Halo.Settings.ChatBoostEnabledSetting;
using MicMonitorLevelSetting = RENNONOR.Core.Products.Halo.Settings.MicMonitorLevelSetting;


namespace RENNONOR.Core.Products.Halo.Workflows.Tasks
{
    public class GetSettingsTask : GetDIAGSettingsTask
    {
        /// <summary>
        /// Counts failed sends while the app is loading. Nothing in this class resets it, so the
        /// limit covers the whole task run.
        /// </summary>
        int _currentTaskAttempt;
        /// <summary>
        /// Set in StartExecution from KEY_LOADING and read in OnMessageFailed, so StartExecution
        /// must run before a failure can be retried.
        /// </summary>
        bool _isAppLoading;
        /// <summary>
        /// Exposed through MaxAttempts and also used as the limit for the loading retry in
        /// OnMessageFailed.
        /// </summary>
        int _maxAttempts = 3;

        public GetSettingsTask()
        {
            GetSettingsOutgoingMessage = new GetSettingsOutgoingMessage(true);
        }

        protected override double TimeoutInterval
        {
            get { return 15000; }
        }

        public override int MaxAttempts
        {
            get { return _maxAttempts; }
        }

        protected override void StartExecution()
        {
            // The cast throws if the input holds a non-ProductSetting under this key. A null
            // result takes the plain base request in the outer else branch.
            ProductSetting = (ProductSetting) FirstInputMatchingKey(CommonKeys.KEY_APPLIED_SETTING);

            // KEY_LOADING may be absent, and then the app is treated as not loading.
            _isAppLoading = FirstInputMatchingKey(CommonKeys.KEY_LOADING) is bool loading && loading;

            if (ProductSetting != null)
            {
                switch (ProductSetting)
                {
                    // Read-only EQ mode settings are checked through the NBand values of their
                    // audio path instead of the general settings reply. Only the mic and Bluetooth
                    // basic EQ subtypes send a request here.
                    case ReadOnlyEQModeSetting _:
                        if (ProductSetting.NeedsVerification)
                        {
                            switch (ProductSetting)
                            {
                                case MicBasicEQSetting _:
                                    SendMessage(new GetActiveNBandEQValuesOutgoingMessage(Constants.AUDIO_PATH.MIC));
                                    break;
                                case BluetoothBasicEQSetting _:
                                    SendMessage(new GetActiveNBandEQValuesOutgoingMessage(Constants.AUDIO_PATH.BLUETOOTH));
                                    break;
                            }
                        }
                        else
                        {
                            Logger.D($"Skipping GetTask for product setting {ProductSetting}");
                            OnFinished();
                        }

                        break;
                    // Any other setting that needs verification runs the inherited full settings
                    // request.
                    default:
                        if (ProductSetting.NeedsVerification)
                        {
                            base.StartExecution();
                        }
                        else
                        {
                            Logger.D($"Skipping GetTask for product setting {ProductSetting}");
                            OnFinished();
                        }

                        break;
                }
            }
            else
            {
                // With no applied setting, the full settings request always runs.
                base.StartExecution();
            }
        }

        protected override void OnResponseReceived(IncomingIOMessage receivedMsg, OutgoingIOMessage sentMsg)
        {
            // An NBand reply finishes the task here and does not go through the base settings
            // handling.
            if (receivedMsg is GetActiveNBandEQValuesIncomingMessage nBandResult)
            {
                var setting = (ReadOnlyEQModeSetting) FirstInputMatchingKey(CommonKeys.KEY_APPLIED_SETTING);
                if (setting != null)
                {
                    // Builds an NBand equalizer from the reply's values and path and keeps the
                    // reply's preset index on it, so the applied setting carries the AdvancedEQ
                    // that VerifySettingTask's read-only check requires.
                    setting.AdvancedEQ = NBandEQSetting.Equalizer(nBandResult.Values, nBandResult.Path);
                    setting.AdvancedEQ.Index = nBandResult.Index;
                }

                // Clears NeedsVerification before finishing. If the same object reaches
                // VerifySettingTask, that task then takes its no-verification path.
                setting.NeedsVerification = false;
                OnFinished();
            }
            else
            {
                base.OnResponseReceived(receivedMsg, sentMsg);
            }
        }

        /// <summary>
        /// Maps the typed DIAG reply into one setting object per field, and the cast requires the
        /// Halo GetSettingsIncomingMessage. HaloP and HaloX add product-specific chat settings
        /// first, and every product then gets the common list below.
        /// </summary>
        protected override HashSet<ProductSetting> Settings(Products.IOMessages.DIAG.GetSettingsIncomingMessage msg)
        {
            GetSettingsIncomingMessage typedMessage = (GetSettingsIncomingMessage) msg;

            HashSet<ProductSetting> settings = new HashSet<ProductSetting>();

            // For HaloP, chat boost and the game/chat mix are added only when a firmware version
            // is known, either from the product or from KEY_RUNNING_FWVERSION in the input, and
            // IsHaloMPRelease is false for it.
            if (Product is HaloPProduct)
            {
                if (Product.FirmwareVersion != null || InputContainsKey(CommonKeys.KEY_RUNNING_FWVERSION))
                {
                    // The product's own firmware version takes precedence over the input value.
                    Version runningFWVersion = Product.FirmwareVersion ??
                                               (Version) FirstInputMatchingKey(CommonKeys.KEY_RUNNING_FWVERSION);

                    if (!runningFWVersion.IsHaloMPRelease())
                    {
                        settings.Add(new ChatBoostEnabledSetting(typedMessage.ChatBoostEnabled));
                        settings.Add(new GameChatMixLevelSetting(typedMessage.GameChatMixLevel));
                    }
                }
            }
            else if (Product is HaloXProduct)
            {
                // HaloX always gets chat boost volume as well as chat boost enabled and the mix
                // level.
                settings.Add(new ChatBoostVolumeSetting(typedMessage.ChatBoostVolume));
                settings.Add(new ChatBoostEnabledSetting(typedMessage.ChatBoostEnabled));
                settings.Add(new GameChatMixLevelSetting(typedMessage.GameChatMixLevel));
            }

            settings.Add(new GameVolumeSetting(typedMessage.GameVolume));
            settings.Add(new BatteryInfoSetting(typedMessage.BatteryPercentage, typedMessage.BatteryCharging));
            settings.Add(new MicMuteEnabledSetting(typedMessage.MicMuteEnabled));
            settings.Add(new SHHEnabledSetting(typedMessage.SHHEnabled));
            settings.Add(new SHHLevelSetting(typedMessage.SHHLevel));
            settings.Add(new MicMonitorLevelSetting(typedMessage.MicMonitorLevel));
            settings.Add(new MicMonitorEnabledSetting(typedMessage.MicMonitorEnabled));
            settings.Add(new TonesLevelSetting(typedMessage.TonesLevel));
            settings.Add(new VoicePromptsLevelSetting(typedMessage.VoicePromptsLevel));
            settings.Add(new MasterVolumeSetting(typedMessage.MasterVolume));
            settings.Add(new ConsoleRadioLinkActiveSetting(typedMessage.ConsoleRadioLinkActive));
            settings.Add(new MicNoiseGateEnabledSetting(typedMessage.MicNoiseGateEnabled));
            settings.Add(new AutoShutoffTimeSetting(typedMessage.AutoShutoffTime));
            settings.Add(new ConsoleModeRemappableEncoderFunctionSetting(typedMessage.RemappedConsoleModeEncoderFunction));
            settings.Add(new PCModeRemappableEncoderFunctionSetting(typedMessage.RemappedPCModeEncoderFunction));
            settings.Add(new ConsoleModeRemappableButtonFunctionSetting(typedMessage.RemappedConsoleModeButtonFunction));
            settings.Add(new PCModeRemappableButtonFunctionSetting(typedMessage.RemappedPCModeButtonFunction));
            settings.Add(new TXStateSetting(typedMessage.TXState));
            settings.Add(new ANCEnabledSetting(typedMessage.ANCEnabled));
            settings.Add(new ANCLevelSetting(typedMessage.ANCLevel));
            settings.Add(new MicSensitivityLevelSetting(typedMessage.MicSensitivityLevel));
            settings.Add(new MicNoiseGateThresholdSetting(typedMessage.MicNoiseGateThreshold));
            settings.Add(new SHHPresetSetting(typedMessage.SHHPreset));
            // Treble, bass and dialog boost are tagged with the GAME audio path. VerifySettingTask
            // later links them with GameBasicEQSetting.
            settings.Add(new TrebleBoostLevelSetting(Constants.AUDIO_PATH.GAME, typedMessage.TrebleBoostLevel));
            settings.Add(new BassBoostLevelSetting(Constants.AUDIO_PATH.GAME, typedMessage.BassBoostLevel));
            settings.Add(new DialogBoostLevelSetting(Constants.AUDIO_PATH.GAME, typedMessage.DialogBoostLevel));
            settings.Add(new GameEQModeSetting(typedMessage.GameEQMode));
            settings.Add(new GameBasicEQSetting(typedMessage.GameBasicPreset));
            settings.Add(new MicEQModeSetting(typedMessage.MicEQMode));
            settings.Add(new MicBasicEQSetting(typedMessage.MicBasicPreset));
            settings.Add(new BluetoothEQModeSetting(typedMessage.BluetoothEQMode));
            settings.Add(new BluetoothBasicEQSetting(typedMessage.BluetoothBasicPreset));

            return settings;
        }

        /// <summary>
        /// Handles three cases in order: a mismatched response, a failure while the app is loading,
        /// and everything else.
        /// </summary>
        protected override void OnMessageFailed(OutgoingIOMessage sentMsg, Error err)
        {
            // A mismatched response is resent at once and does not count toward
            // _currentTaskAttempt.
            if (err != null && err.Code == Error.CODE.BAD_IO_MISMATCHED_RESPOND)
            {
                Logger.D($"Resending message: {sentMsg} with error {err.Code}");
                SendMessage(sentMsg);
            }
            else if (InputContainsKey(CommonKeys.KEY_LOADING) && _isAppLoading)
            {
                // Worked count with _maxAttempts of 3: the first failure takes the counter to 1
                // and the second to 2, and both are resent after RetryDelay. The third takes it to
                // 3, fails 3 < 3 and ends the task, so in this path a message is sent at most
                // three times.
                _currentTaskAttempt++;
                if(_currentTaskAttempt < _maxAttempts)
                {
                    // Thread.Sleep blocks the calling thread for RetryDelay before the resend.
                    Thread.Sleep(RetryDelay);
                    SendMessage(sentMsg);
                }
                else
                {
                    Logger.E($"It may be TX trying to communicate with unpair RX" +
                                $"\nsentMsg: {sentMsg.GetType().Name}, error: {err}");

                    // The failure is terminal (true) and carries HALO_RX_NOT_RESPONDING, the code
                    // that GetSettingsVerificationTask checks for in its input error.
                    OnFailed(new Error(GetType().Name,
                        Error.CODE.HALO_RX_NOT_RESPONDING,
                        $"Halo RX is not responding to {GetType().Name}"),
                        true);
                }
            }
            else
            {
                // Outside the loading case, failures use the base handling.
                base.OnMessageFailed(sentMsg, err);
            }
        }
    }
}
