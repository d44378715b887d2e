/*
 * Adds a master-volume setting on top of the shared headset product. The firmware major version
 * chooses the reported USB product id. The constructor installs application and bootloader
 * endpoints and then registers their handlers. Incoming MasterVolumeSetting updates are cached and
 * exposed as GameLevel, and the mock settings extend the base set with a random master volume and
 * a fixed encoder function.
 */
using RENNONOR.Core.Products.S700v2.Endpoints;
using RENNONOR.Core.Products.S700v2.Settings;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Workflows;
using System;
using System.Collections.Generic;

namespace RENNONOR.Core.Products.S700v2
{
    public class S700v2PProduct : S700v2Product
    {
        #region static

        /// <summary>
        /// Only the major version matters. Major 3 gives QUIK7P_RX_APP and major 2 gives
        /// S700v2P_RX_APP, while null or any other major (for example 4.1) gives UNKNOWN.
        /// ProductIdentifier calls this each time it is read, so the id follows FirmwareVersion.
        /// </summary>
        public static USB_PID PIDForFirmwareVersion(Version version)
        {
            if (version == null) { return USB_PID.UNKNOWN; }
            if (version.Major == 3) { return USB_PID.QUIK7P_RX_APP; }
            if (version.Major == 2) { return USB_PID.S700v2P_RX_APP; }
            return USB_PID.UNKNOWN;
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Last MasterVolumeSetting passed to OnSettingUpdated. It is null until one arrives, and
        /// GameLevel reads that case as 0.
        /// </summary>
        private MasterVolumeSetting _masterVolumeSetting;
        
        #endregion

        #region Public Members
        
        /// <summary>
        /// Reads the last MasterVolumeSetting, or 0 if none has been received yet.
        /// </summary>
        public override float GameLevel => _masterVolumeSetting?.Level ?? 0;

        // override
        public override USB_PID ProductIdentifier => PIDForFirmwareVersion(FirmwareVersion);

        // override
        public override string CodeName => "700v2P";
        public override string MarketingName => "Stealth™ 700";
        public override string ConsoleName => "PlayStation";

        #endregion

        #region Constructors / Destructor

        public S700v2PProduct() : base()
        {
            Logger.T();

            // Both endpoints are assigned before RegisterEndpointActionHandlers runs, so the
            // registration sees these instances.
            ApplicationEndpoint = new S700v2PApplicationEndpoint();
            BootloaderEndpoint = new S700v2PBootloaderEndpoint();

            RegisterEndpointActionHandlers();
        }

        #endregion

        #region Protected Methods

        protected override void OnSettingUpdated(ProductSetting setting, bool broadcast = false)
        {
            // The base call runs first, so every setting type the base class caches is still
            // stored. This override only adds the master-volume case, and any other type falls
            // through the switch.
            base.OnSettingUpdated(setting, broadcast);

            Logger.D($"setting: {setting}");

            switch(setting) 
            {
                case MasterVolumeSetting mvs:
                    _masterVolumeSetting = mvs;
                    // The cache is updated either way, but the listener is called only when
                    // broadcast was requested and a listener is attached.
                    if (broadcast && SettingsListener != null) {
                        SettingsListener.OnGameLevelChanged(mvs.Level);
                    }
                    break;
            }
        }

        // override
        protected override HashSet<ProductSetting> MockSettings 
        {
            get
            {
                // The base getter builds a new set on every read, so adding to it here changes no
                // shared state.
                var set = base.MockSettings;
                // The random value from Random(0, 31) is cast to ushort for the mock master
                // volume.
                set.Add(new MasterVolumeSetting((ushort)Core.Utilities.Utilities.Random(0, 31)));
                set.Add(new S700v2RemappableEncoderFunctionSetting(S700V2_REMAPPABLE_ENCODER_FUNCTION.MIC_MONITOR_LEVEL));
                return set;
            }
        }

        #endregion
    }
}
