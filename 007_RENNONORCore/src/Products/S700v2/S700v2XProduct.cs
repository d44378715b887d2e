/*
 * Extends the S700v2 product with a chat level alongside the game level. It caches both index
 * settings as they arrive through OnSettingUpdated, and it pushes chat changes to the device
 * through ApplySetting. The constructor installs X-specific application and bootloader endpoints
 * before registering endpoint action handlers. The remappable function lists build on the base
 * lists: chat level comes first among encoder functions and the chat boost toggle comes last among
 * buttons. Mock settings add random game and chat indices for use without a device.
 */
using System;
using System.Collections.Generic;
using RENNONOR.Core.Products.IOMessages.DIAG;
using RENNONOR.Core.Products.Listeners;
using RENNONOR.Core.Products.S700v2.Endpoints;
using RENNONOR.Core.Products.S700v2.IOMessages.DIAG;
using RENNONOR.Core.Products.S700v2.Listeners;
using RENNONOR.Core.Products.S700v2.Quick7MXP;
using RENNONOR.Core.Products.S700v2.Quick7MPP;
using RENNONOR.Core.Products.S700v2.Settings;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Utilities;

namespace RENNONOR.Core.Products.S700v2 {
    public class S700v2XProduct : S700v2Product {
        /// <summary>
        /// Both fields stay null until OnSettingUpdated receives the matching setting, so GameLevel
        /// and ChatLevel need a reading to have arrived first.
        /// </summary>
        private GameIndexSetting _gameIndexSetting;
        private ChatIndexSetting _chatIndexSetting;

        public override float GameLevel => _gameIndexSetting.Index;

        public float ChatLevel {
            get => _chatIndexSetting.Index;
            // A new setting is built and applied only when the value differs. The cached field is
            // replaced at once, before the device answers, so setting the same value again sends
            // nothing.
            set {
                if (value != _chatIndexSetting.Index) {
                    _chatIndexSetting = new ChatIndexSetting(value);
                    ApplySetting(_chatIndexSetting);
                }
            }
        }

        public override List<S700V2_REMAPPABLE_ENCODER_FUNCTION> AllRemappableEncoderFunctions {
            get {
                var functions = base.AllRemappableEncoderFunctions;
                // Inserting at index 0 puts chat level ahead of every function the base product
                // offers.
                functions.Insert(0, S700V2_REMAPPABLE_ENCODER_FUNCTION.CHAT_LEVEL);
                return functions;
            }
        }

        public override List<S700V2_REMAPPABLE_BUTTON_FUNCTION> AllRemappableButtonFunctions {
            get {
                var functions = base.AllRemappableButtonFunctions;
                functions.Add(S700V2_REMAPPABLE_BUTTON_FUNCTION.CHAT_BOOST_ENABLED_TOGGLE);
                return functions;
            }
        }

        public IS700v2XSettingsListener XSettingsListener { get; set; }

        public override USB_PID ProductIdentifier => USB_PID.S700v2X_RX_APP;

        public override string CodeName => "700v2P";

        public override string MarketingName => "Stealth™ 700";

        public override string ConsoleName => "XBOX";

        protected override HashSet<ProductSetting> MockSettings {
            get {
                var settings = base.MockSettings;
                // Each mock index comes from Utilities.Random with the bounds 0 and 31. The helper
                // is fully qualified because, inside this namespace, Utilities names the local
                // extension class.
                settings.Add(new GameIndexSetting(RENNONOR.Core.Utilities.Utilities.Random((byte)0, (byte)31)));
                settings.Add(new ChatIndexSetting(RENNONOR.Core.Utilities.Utilities.Random((byte)0, (byte)31)));
                settings.Add(new S700v2RemappableEncoderFunctionSetting(S700V2_REMAPPABLE_ENCODER_FUNCTION.CHAT_LEVEL));
                return settings;
            }
        }

        /// <summary>
        /// The endpoints must exist before RegisterEndpointActionHandlers runs, so the handlers
        /// attach to the X-specific endpoints.
        /// </summary>
        public S700v2XProduct() : base() {
            Logger.T("");

            ApplicationEndpoint = new S700v2XApplicationEndpoint();
            BootloaderEndpoint = new S700v2XBootloaderEndpoint();

            RegisterEndpointActionHandlers();
        }

        /// <summary>
        /// The base class processes the setting first; this override then caches the index.
        /// Listeners are told only when broadcast is true. Game changes go to SettingsListener and
        /// chat changes go to XSettingsListener, and each listener is skipped when it is null.
        /// </summary>
        protected override void OnSettingUpdated(ProductSetting setting, bool broadcast = false) {
            base.OnSettingUpdated(setting, broadcast);
            Logger.D($"setting: {setting}, broadcast: {broadcast}");

            switch (setting) {
                case GameIndexSetting gameIndexSetting:
                    _gameIndexSetting = gameIndexSetting;
                    if (broadcast && SettingsListener != null) {
                        SettingsListener.OnGameLevelChanged(gameIndexSetting.Index);
                    }
                    break;
                case ChatIndexSetting chatIndexSetting:
                    _chatIndexSetting = chatIndexSetting;
                    if (broadcast && XSettingsListener != null) {
                        XSettingsListener.OnChatLevelChanged(chatIndexSetting.Index);
                    }
                    break;
            }
        }

    }
}
