/*
 * Models the X variant of the S700v2 product, adding a game index and a chat index to the shared
 * S700v2 behaviour. Both indexes are cached in private fields that OnSettingUpdated fills from the
 * settings the base reports, and GameLevel and ChatLevel read those fields, so each getter needs
 * one update of its kind first. Writing ChatLevel builds a new ChatIndexSetting, caches it and
 * passes it to ApplySetting. The constructor creates the two endpoints that Endpoints returns, and
 * the remappable function lists extend the base lists with chat entries.
 */
using System;
using System.Collections.Generic;
using Microsoft.AppCenter.Analytics;
using Newtonsoft.Json;
using RENNONOR.Products.DIAGMessages;
using RENNONOR.Products.Endpoints;
using RENNONOR.Products.S700v2.Endpoints;
using RENNONOR.Products.Settings;
using RENNONOR.Products.S700v2.DIAGMessages;
using RENNONOR.Products.S700v2.Listeners;
using RENNONOR.Products.S700v2.Settings;
using RENNONOR.Utilities;

namespace RENNONOR.Products.S700v2
{
    public class S700v2XProduct : S700v2Product
    {
        #region Variables

        private GameIndexSetting _gameIndexSetting;
        private ChatIndexSetting _chatIndexSetting;

        /// <summary>
        /// Throws NullReferenceException if read before OnSettingUpdated has stored a
        /// GameIndexSetting.
        /// </summary>
        public override float GameLevel => _gameIndexSetting.Index;

        public float ChatLevel
        {
            get { return _chatIndexSetting.Index; }
            set
            {
                // An equal value is ignored and nothing is sent; the field is replaced before
                // ApplySetting is called, so the getter returns the new value from that point on.
                if (value != _chatIndexSetting.Index)
                {
                    _chatIndexSetting = new ChatIndexSetting(value);
                    ApplySetting(_chatIndexSetting);
                }
            }
        }

        public override List<REMAPPABLE_ENCODER_FUNCTION> AllRemappableEncoderFunctions
        {
            get
            {
                // CHAT_LEVEL is inserted at index 0, so it comes before the base functions, while
                // the button list below appends its chat entry at the end.
                var enumList = base.AllRemappableEncoderFunctions;
                enumList.Insert(0, REMAPPABLE_ENCODER_FUNCTION.CHAT_LEVEL);
                return enumList;
            }
        }

        public override List<REMAPPABLE_BUTTON_FUNCTION> AllRemappableButtonFunctions
        {
            get
            {
                var enumList = base.AllRemappableButtonFunctions;
                enumList.Add(REMAPPABLE_BUTTON_FUNCTION.CHAT_BOOST_ENABLED_TOGGLE);
                return enumList;
            }
        }

        #endregion

        #region Constructor

        public S700v2XProduct()
        {
            Logger.T(nameof(S700v2XProduct)+"()");
            ApplicationEndpoint = new S700v2XApplicationEndpoint(this);
            BootloaderEndpoint = new S700v2XBootloaderEndpoint(this);
        }

        #endregion

        #region Setting Methods

        protected override void OnSettingUpdated(ProductSetting setting, bool broadcast = false)
        {
            // The base runs first so shared settings are handled before the index fields are
            // cached; listeners hear of a change only when broadcast is true, and a null listener
            // is skipped.
            base.OnSettingUpdated(setting, broadcast);
            Logger.D($"S700v2X.OnSettingUpdated(): {setting}");
            switch (setting)
            {
                case GameIndexSetting gameIndexSetting:
                    _gameIndexSetting = gameIndexSetting;
                    if (broadcast) { SettingsListener?.OnGameLevelChanged(gameIndexSetting.Index); }
                    break;
                case ChatIndexSetting chatIndexSetting:
                    _chatIndexSetting = chatIndexSetting;
                    // Chat changes go to XSettingsListener, which only this class has, while game
                    // changes use the base SettingsListener.
                    if (broadcast) { XSettingsListener?.OnChatLevelChanged(chatIndexSetting.Index); }
                    break;
            }
        }

        #endregion

        #region Subrdiviced Product Methods

        public IS700v2XSettingsListener XSettingsListener { get; set; }

        #endregion

        #region DIAG message handling

        public S700v2XApplicationEndpoint ApplicationEndpoint { get; private set; }

        public S700v2XBootloaderEndpoint BootloaderEndpoint { get; private set; }

        #endregion

        #region Other Methods

        public override USB_PID ProductIdentifier => USB_PID.S700v2X_APP;
        public override string CodeName => "700v2P";
        public override string MarketingName => "Stealth 700 Gen 2 for XBOX";
        public override string ConsoleName => "XBOX";

        public override List<ProductEndpoint> Endpoints
        {
            get
            {
                // A new list is built on each read, holding the application endpoint and then the
                // bootloader endpoint.
                return new List<ProductEndpoint>
                {
                    ApplicationEndpoint, BootloaderEndpoint
                };
            }
        }

        protected override HashSet<ProductSetting> FakeSettings
        {
            get
            {
                // Adds a random game index and a random chat index, drawn with the same bounds, to
                // the base's fake set.
                var fakeSettings = base.FakeSettings;
                fakeSettings.Add(new GameIndexSetting(RENNONOR.Utilities.Utilities.Random(0, 31)));
                fakeSettings.Add(new ChatIndexSetting(RENNONOR.Utilities.Utilities.Random(0, 31)));
                return fakeSettings;
            }
        }

        #endregion
    }
}
