/*
 * Adds to the shared Halo product what this family needs: remappable encoder and button function
 * lists per mode, and two settings, chat boost on or off and the game/chat mix level. On firmware
 * flagged as an MP release, the PC-mode lists drop the chat mix dial and chat boost entries. In
 * that case the setting properties also read as null and ignore writes, and no listener is kept.
 * Settings arrive through OnSettingUpdated, which caches them and may notify PSettingsListener.
 * The property setters change a setting only after one has been cached, by replacing it and
 * calling ApplySetting.
 */
using System.Collections.Generic;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Halo.Endpoints.HaloP;
using static RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;
using RENNONOR.Core.Products.Halo.Listeners;
using RENNONOR.Core.Products.Halo.Settings;
using RENNONOR.Core.Products.Halo.Workflows;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Workflows.Tasks;
using RENNONOR.Core.Utilities;
using ChatBoostEnabledSetting = RENNONOR.Core.Products.Halo.Settings.ChatBoostEnabledSetting;

namespace RENNONOR.Core.Products.Halo.HaloP {
    public class HaloPProduct : HaloProduct {
                
        /// <summary>
        /// One cache field is shared by both branches below, so whichever branch fills it first
        /// decides the list returned afterwards; the result follows IsMPRelease as it stood on the
        /// first read. The MP list has 8 entries and omits CHATMIX_DIAL, while the other has 9.
        /// </summary>
        List<REMAPPABLE_ENCODER_FUNCTION> _allPCModeRemappableEncoderFunctions;
        public override List<REMAPPABLE_ENCODER_FUNCTION> AllPCModeRemappableEncoderFunctions {
            get {
                if(IsMPRelease) {
                    return _allPCModeRemappableEncoderFunctions ?? (_allPCModeRemappableEncoderFunctions = new List<REMAPPABLE_ENCODER_FUNCTION>
                    {
                        REMAPPABLE_ENCODER_FUNCTION.OFF,
                        REMAPPABLE_ENCODER_FUNCTION.VOLUME,
                        REMAPPABLE_ENCODER_FUNCTION.MIC_MUTE,
                        REMAPPABLE_ENCODER_FUNCTION.SIDE_TONE_VOLUME,
                        REMAPPABLE_ENCODER_FUNCTION.DIRECTIONAL_BALANCE,
                        REMAPPABLE_ENCODER_FUNCTION.NOISE_GATE_OFF,
                        REMAPPABLE_ENCODER_FUNCTION.NOISE_GATE_LOW,
                        REMAPPABLE_ENCODER_FUNCTION.NOISE_GATE_HIGH,
                    });
                }

                return _allPCModeRemappableEncoderFunctions ?? (_allPCModeRemappableEncoderFunctions = new List<REMAPPABLE_ENCODER_FUNCTION>
                {
                    REMAPPABLE_ENCODER_FUNCTION.OFF,
                    REMAPPABLE_ENCODER_FUNCTION.VOLUME,
                    REMAPPABLE_ENCODER_FUNCTION.MIC_MUTE,
                    REMAPPABLE_ENCODER_FUNCTION.SIDE_TONE_VOLUME,
                    REMAPPABLE_ENCODER_FUNCTION.CHATMIX_DIAL,
                    REMAPPABLE_ENCODER_FUNCTION.DIRECTIONAL_BALANCE,
                    REMAPPABLE_ENCODER_FUNCTION.NOISE_GATE_OFF,
                    REMAPPABLE_ENCODER_FUNCTION.NOISE_GATE_LOW,
                    REMAPPABLE_ENCODER_FUNCTION.NOISE_GATE_HIGH,
                });
            }
        }

        
        /// <summary>
        /// The console-mode encoder list does not depend on IsMPRelease and keeps CHATMIX_DIAL,
        /// giving 9 entries.
        /// </summary>
        List<REMAPPABLE_ENCODER_FUNCTION> _allConsoleModeRemappableEncoderFunctions;
        public override List<REMAPPABLE_ENCODER_FUNCTION> AllConsoleModeRemappableEncoderFunctions => _allConsoleModeRemappableEncoderFunctions ?? (_allConsoleModeRemappableEncoderFunctions = new List<REMAPPABLE_ENCODER_FUNCTION> {
            REMAPPABLE_ENCODER_FUNCTION.OFF,
            REMAPPABLE_ENCODER_FUNCTION.VOLUME,
            REMAPPABLE_ENCODER_FUNCTION.MIC_MUTE,
            REMAPPABLE_ENCODER_FUNCTION.SIDE_TONE_VOLUME,
            REMAPPABLE_ENCODER_FUNCTION.CHATMIX_DIAL,
            REMAPPABLE_ENCODER_FUNCTION.DIRECTIONAL_BALANCE,
            REMAPPABLE_ENCODER_FUNCTION.NOISE_GATE_OFF,
            REMAPPABLE_ENCODER_FUNCTION.NOISE_GATE_LOW,
            REMAPPABLE_ENCODER_FUNCTION.NOISE_GATE_HIGH,
        });


        /// <summary>
        /// Same caching rule as the PC encoder list: the first read fixes the content. The MP list
        /// has 4 functions without CHATBOOST; the other adds CHATBOOST before CHANGE_MODE, giving
        /// 5.
        /// </summary>
        List<REMAPPABLE_BUTTON_FUNCTION> _allPCModeRemappableButtonFunctions;
        public override List<REMAPPABLE_BUTTON_FUNCTION> AllPCModeRemappableButtonFunctions {
            get {
                if(IsMPRelease) {
                    return _allPCModeRemappableButtonFunctions ?? (_allPCModeRemappableButtonFunctions = new List<REMAPPABLE_BUTTON_FUNCTION>
                    {
                        REMAPPABLE_BUTTON_FUNCTION.OFF,
                        REMAPPABLE_BUTTON_FUNCTION.MIC_MUTE,
                        REMAPPABLE_BUTTON_FUNCTION.NOISE_GATE_TOGGLE,
                        REMAPPABLE_BUTTON_FUNCTION.CHANGE_MODE
                    });
                }

                return _allPCModeRemappableButtonFunctions ?? (_allPCModeRemappableButtonFunctions = new List<REMAPPABLE_BUTTON_FUNCTION>
                {
                    REMAPPABLE_BUTTON_FUNCTION.OFF,
                    REMAPPABLE_BUTTON_FUNCTION.MIC_MUTE,
                    REMAPPABLE_BUTTON_FUNCTION.NOISE_GATE_TOGGLE,
                    REMAPPABLE_BUTTON_FUNCTION.CHATBOOST,
                    REMAPPABLE_BUTTON_FUNCTION.CHANGE_MODE
                });
            }
        }


        /// <summary>
        /// Console buttons are the same 3 functions whatever the release, with neither CHATBOOST
        /// nor CHANGE_MODE.
        /// </summary>
        List<REMAPPABLE_BUTTON_FUNCTION> _allConsoleModeRemappableButtonFunctions;
        public override List<REMAPPABLE_BUTTON_FUNCTION> AllConsoleModeRemappableButtonFunctions => _allConsoleModeRemappableButtonFunctions ?? (_allConsoleModeRemappableButtonFunctions = new List<REMAPPABLE_BUTTON_FUNCTION> {
            REMAPPABLE_BUTTON_FUNCTION.OFF,
            REMAPPABLE_BUTTON_FUNCTION.MIC_MUTE,
            REMAPPABLE_BUTTON_FUNCTION.NOISE_GATE_TOGGLE
        });


        /// <summary>
        /// Listener for the two settings handled in this class. On an MP release any assigned value
        /// is dropped and null is stored instead, so OnSettingUpdated finds no listener to notify.
        /// </summary>
        IHaloPSettingsListener _pSettingsListener;
        public IHaloPSettingsListener PSettingsListener {
            get { return _pSettingsListener; }
            set {
                if(IsMPRelease) {
                    _pSettingsListener = null;
                }
                else {
                    _pSettingsListener = value;
                }
            }
        }


        ChatBoostVolumeSetting _chatBoostVolumeSetting;
        public float ChatBoostVolume {
            get { return _chatBoostVolumeSetting.Level; }
        }


        ChatBoostEnabledSetting _chatBoostEnabledSetting;
        /// <summary>
        /// Null on an MP release, and also null until OnSettingUpdated has cached a
        /// ChatBoostEnabledSetting.
        /// </summary>
        public bool? ChatBoostEnabled {
            get {
                if(IsMPRelease) {
                    return null;
                }

                return _chatBoostEnabledSetting?.Enabled;
            }
            // On an MP release, writes are dropped with a debug log; before any setting is cached,
            // they are dropped silently. Otherwise a differing value replaces the cached setting
            // and is sent with ApplySetting. For example, with cached false, a write of true
            // applies a new setting, while writing false again does nothing.
            set {
                if(IsMPRelease) {
                    Logger.D($"Trying to modified ChatBoostEnabled on Halo Version: {FirmwareVersion}");
                    return;
                }

                if(_chatBoostEnabledSetting == null) {
                    return;
                }

                if(value != _chatBoostEnabledSetting.Enabled) {
                    _chatBoostEnabledSetting = new ChatBoostEnabledSetting(value.Value);
                    ApplySetting(_chatBoostEnabledSetting);
                }
            }
        }


        GameChatMixLevelSetting _gameChatMixLevelSetting;
        /// <summary>
        /// Same rules as ChatBoostEnabled: null on an MP release or before a
        /// GameChatMixLevelSetting has been cached.
        /// </summary>
        public float? GameChatMixLevelSetting {
            get {
                if(IsMPRelease) {
                    return null;
                }

                return _gameChatMixLevelSetting?.Level;
            }
            // Only a level different from the cached one creates a new setting and calls
            // ApplySetting. An equal value, an MP release or no cached setting leaves everything
            // unchanged.
            set {
                if(IsMPRelease) {
                    Logger.D($"Trying to modified GameChatMixLevelSetting on Halo Version: {FirmwareVersion}");
                    return;
                }

                if(_gameChatMixLevelSetting == null) {
                    return;
                }

                if(value != _gameChatMixLevelSetting.Level) {
                    _gameChatMixLevelSetting = new GameChatMixLevelSetting(value.Value);
                    ApplySetting(_gameChatMixLevelSetting);
                }
            }
        }


        /// <summary>
        /// Extends the base mock set with two random settings. The chat boost flag is true when a
        /// random draw between 0 and 1 exceeds 0.5, and the mix level is drawn directly from that
        /// range.
        /// </summary>
        protected override HashSet<ProductSetting> MockSettings {
            get {
                HashSet<ProductSetting> mockSettings = base.MockSettings;

                mockSettings.Add(new ChatBoostEnabledSetting(RENNONOR.Core.Utilities.Utilities.Random(0f, 1f) > 0.5));
                mockSettings.Add(new GameChatMixLevelSetting(RENNONOR.Core.Utilities.Utilities.Random(0f, 1f)));

                return mockSettings;
            }
        }


        public HaloPProduct() {
            Logger.T();
        }


        /// <summary>
        /// Lets the base handle the setting first, then caches the two family-specific settings
        /// unless Utilities.IsHaloMPRelease reports the firmware version as an MP release. The
        /// listener is called only when broadcast is true and a listener is set. Other setting
        /// types need nothing more here.
        /// </summary>
        protected override void OnSettingUpdated(ProductSetting setting, bool broadcast = false) {
            Logger.D($"setting: {setting}");

            base.OnSettingUpdated(setting, broadcast);

            switch(setting) {
                case ChatBoostEnabledSetting chatBoostEnabledSetting: {
                    if(!Utilities.IsHaloMPRelease(this.FirmwareVersion)) {
                        _chatBoostEnabledSetting = chatBoostEnabledSetting;
                    }

                    if(broadcast && PSettingsListener != null) {
                        PSettingsListener.OnChatBoostEnabledChanged(chatBoostEnabledSetting.Enabled);
                    }
                }
                break;

                case GameChatMixLevelSetting gameChatMixLevelSetting: {
                    if(!Utilities.IsHaloMPRelease(this.FirmwareVersion)) {
                        _gameChatMixLevelSetting = gameChatMixLevelSetting;
                    }

                    if(broadcast && PSettingsListener != null) {
                        PSettingsListener.OnGameChatMixLevelChanged(gameChatMixLevelSetting.Level);
                    }
                }
                break;
            }
        }
    }
}
