/*
 * Adds three settings to the Halo product: chat boost volume, a chat boost on/off flag and a
 * game/chat mix level. It also lists which encoder and button functions may be remapped in PC and
 * console modes. The enabled flag and the mix level are written through property setters that call
 * ApplySetting. All three cached settings are refreshed in OnSettingUpdated, which also tells
 * XSettingsListener about the change when asked to broadcast. The remap lists are built on first
 * read and cached in fields. MockSettings extends the base mock set with random values for the
 * three settings.
 */
using System;
using System.Collections.Generic;
using RENNONOR.Core.Products.Halo.Endpoints.HaloX;
using RENNONOR.Core.Products.Halo.IOMessages;
using static RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;
using RENNONOR.Core.Products.Halo.Listeners;
using RENNONOR.Core.Products.Halo.Settings;
using RENNONOR.Core.Products.Halo.Workflows;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.Tasks;
using RENNONOR.Core.Utilities;
using ChatBoostEnabledSetting = RENNONOR.Core.Products.Halo.Settings.ChatBoostEnabledSetting;

namespace RENNONOR.Core.Products.Halo.HaloX
{
    public class HaloXProduct : HaloProduct
    {
        /// <summary>
        /// Assigned only in OnSettingUpdated; with no setter on ChatBoostVolume, the volume changes
        /// only through settings arriving there.
        /// </summary>
        ChatBoostVolumeSetting _chatBoostVolumeSetting;
        public float ChatBoostVolume => _chatBoostVolumeSetting.Level;
        ChatBoostEnabledSetting _chatBoostEnabledSetting;
        public bool ChatBoostEnabled
        {
            get => _chatBoostEnabledSetting.Enabled;
            set
            {
                // An unchanged value sends nothing. Otherwise the field is replaced before
                // ApplySetting, so the getter returns the new value at once, and OnSettingUpdated
                // may replace it again later.
                if (value != _chatBoostEnabledSetting.Enabled)
                {
                    _chatBoostEnabledSetting = new ChatBoostEnabledSetting(value);
                    ApplySetting(_chatBoostEnabledSetting);
                }
            }
        }

        GameChatMixLevelSetting _gameChatMixLevelSetting;
        public float GameChatMixLevelSetting
        {
            get => _gameChatMixLevelSetting.Level;
            set
            {
                // This is an exact float comparison. Setting 0.5 when the stored level is 0.5
                // sends nothing, while 0.5000001 sends a new setting.
                if (value != _gameChatMixLevelSetting.Level)
                {
                    // The type is qualified with Settings because the enclosing property has the
                    // same name as the setting type.
                    _gameChatMixLevelSetting = new Settings.GameChatMixLevelSetting(value);
                    ApplySetting(_gameChatMixLevelSetting);
                }
            }
        }

        public override List<REMAPPABLE_ENCODER_FUNCTION> AllPCModeRemappableEncoderFunctions
        {
            // Both branches build the same eight-function list and share one cache field, so the
            // result does not depend on IsMPRelease.
            get => IsMPRelease
                    ? _allPCModeRemappableEncoderFunctions ?? (_allPCModeRemappableEncoderFunctions = new List<REMAPPABLE_ENCODER_FUNCTION>()
                    {
                        REMAPPABLE_ENCODER_FUNCTION.DISABLED,
                        REMAPPABLE_ENCODER_FUNCTION.VOLUME,
                        REMAPPABLE_ENCODER_FUNCTION.ENC_GAIN_CTRL_1,
                        REMAPPABLE_ENCODER_FUNCTION.ENC_GAIN_CTRL_2,
                        REMAPPABLE_ENCODER_FUNCTION.ADAPTIVE_MIX,
                        REMAPPABLE_ENCODER_FUNCTION.CHATBOOST_VOLUME,
                        REMAPPABLE_ENCODER_FUNCTION.VOICE_MONITORING_VOLUME,
                        REMAPPABLE_ENCODER_FUNCTION.VIRTUAL_SURROUND
                    })
                    : _allPCModeRemappableEncoderFunctions ?? (_allPCModeRemappableEncoderFunctions = new List<REMAPPABLE_ENCODER_FUNCTION>()
                    {
                        REMAPPABLE_ENCODER_FUNCTION.DISABLED,
                        REMAPPABLE_ENCODER_FUNCTION.VOLUME,
                        REMAPPABLE_ENCODER_FUNCTION.ENC_GAIN_CTRL_1,
                        REMAPPABLE_ENCODER_FUNCTION.ENC_GAIN_CTRL_2,
                        REMAPPABLE_ENCODER_FUNCTION.ADAPTIVE_MIX,
                        REMAPPABLE_ENCODER_FUNCTION.CHATBOOST_VOLUME,
                        REMAPPABLE_ENCODER_FUNCTION.VOICE_MONITORING_VOLUME,
                        REMAPPABLE_ENCODER_FUNCTION.VIRTUAL_SURROUND
                    });
        }

        public override List<REMAPPABLE_ENCODER_FUNCTION> AllConsoleModeRemappableEncoderFunctions
        {
            // Holds the same eight encoder functions as the PC list, in the same order.
            get => _allConsoleModeRemappableEncoderFunctions ?? (_allConsoleModeRemappableEncoderFunctions = new List<REMAPPABLE_ENCODER_FUNCTION>()
            {
                REMAPPABLE_ENCODER_FUNCTION.DISABLED,
                REMAPPABLE_ENCODER_FUNCTION.VOLUME,
                REMAPPABLE_ENCODER_FUNCTION.ENC_GAIN_CTRL_1,
                REMAPPABLE_ENCODER_FUNCTION.ENC_GAIN_CTRL_2,
                REMAPPABLE_ENCODER_FUNCTION.ADAPTIVE_MIX,
                REMAPPABLE_ENCODER_FUNCTION.CHATBOOST_VOLUME,
                REMAPPABLE_ENCODER_FUNCTION.VOICE_MONITORING_VOLUME,
                REMAPPABLE_ENCODER_FUNCTION.VIRTUAL_SURROUND
            });
        }

        public override List<REMAPPABLE_BUTTON_FUNCTION> AllPCModeRemappableButtonFunctions
        {
            // PC mode offers five button functions, including VOICE_MONITORING.
            get => _allPCModeRemappableButtonFunctions ?? (_allPCModeRemappableButtonFunctions = new List<REMAPPABLE_BUTTON_FUNCTION>()
            {
                REMAPPABLE_BUTTON_FUNCTION.DISABLED,
                REMAPPABLE_BUTTON_FUNCTION.ADAPTIVE_MIX,
                REMAPPABLE_BUTTON_FUNCTION.CHATBOOST,
                REMAPPABLE_BUTTON_FUNCTION.VOICE_MONITORING,
                REMAPPABLE_BUTTON_FUNCTION.VIRTUAL_SURROUND
            });
        }

        public override List<REMAPPABLE_BUTTON_FUNCTION> AllConsoleModeRemappableButtonFunctions
        {
            // Console mode offers four button functions; VOICE_MONITORING, which the PC list has,
            // is left out.
            get => _allConsoleModeRemappableButtonFunctions ?? (_allConsoleModeRemappableButtonFunctions = new List<REMAPPABLE_BUTTON_FUNCTION>()
            {
                REMAPPABLE_BUTTON_FUNCTION.DISABLED,
                REMAPPABLE_BUTTON_FUNCTION.ADAPTIVE_MIX,
                REMAPPABLE_BUTTON_FUNCTION.CHATBOOST,
                REMAPPABLE_BUTTON_FUNCTION.VIRTUAL_SURROUND
            });
        }

        /// <summary>
        /// These caches are filled on first read and never reset in this class, so every caller
        /// gets the same list instance, and changes to it persist.
        /// </summary>
        List<REMAPPABLE_ENCODER_FUNCTION> _allPCModeRemappableEncoderFunctions;
        List<REMAPPABLE_ENCODER_FUNCTION> _allConsoleModeRemappableEncoderFunctions;
        List<REMAPPABLE_BUTTON_FUNCTION> _allPCModeRemappableButtonFunctions;
        List<REMAPPABLE_BUTTON_FUNCTION> _allConsoleModeRemappableButtonFunctions;

        protected override HashSet<ProductSetting> MockSettings
        {
            get
            {
                // One random instance of each Halo X setting is added to whatever set the base
                // returns.
                var settings = base.MockSettings;
                settings.Add(new ChatBoostVolumeSetting(Core.Utilities.Utilities.Random((byte)0, (byte)100)));
                // The flag is on when the random float is above 0.5.
                settings.Add(new ChatBoostEnabledSetting(Core.Utilities.Utilities.Random(0f, 1f) > 0.5));
                settings.Add(new Settings.GameChatMixLevelSetting(Core.Utilities.Utilities.Random(0f, 1f)));
                return settings;
            }
        }

        /// <summary>
        /// This listener is optional; while it is null, setting changes are cached but not
        /// reported.
        /// </summary>
        public IHaloXSettingsListener XSettingsListener { get; set; }

        public HaloXProduct() : base()
        {
            Logger.T();
        }

        protected override void OnSettingUpdated(ProductSetting setting, bool broadcast = false)
        {
            Logger.D($"setting: {setting}");
            // The base runs first, then the matching field is replaced by type; setting types not
            // listed pass through with no change here.
            base.OnSettingUpdated(setting, broadcast);
            switch (setting)
            {
                case ChatBoostVolumeSetting state:
                    _chatBoostVolumeSetting = state;
                    // When broadcast is false, the cached field is still refreshed, but the
                    // listener is not called.
                    if (broadcast && XSettingsListener != null)
                        XSettingsListener.OnChatBoostVolumeChanged(state.Level);
                    break;
                case ChatBoostEnabledSetting state:
                    _chatBoostEnabledSetting = state;
                    if (broadcast && XSettingsListener != null)
                        XSettingsListener.OnChatBoostEnabledChanged(state.Enabled);
                    break;
                case Settings.GameChatMixLevelSetting state:
                    _gameChatMixLevelSetting = state;
                    if (broadcast && XSettingsListener != null)
                        XSettingsListener.OnGameChatMixLevelChanged(state.Level);
                    break;
            }
        }
    }
}
