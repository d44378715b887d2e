/*
 * Specializes S700v2Product for one device variant by fixing its product identifier and display
 * strings and adding a master volume level to the base settings. The constructor creates the
 * application and bootloader endpoints, which Endpoints reports. Incoming settings reach
 * OnSettingUpdated, which lets the base class handle its own setting types first and then keeps
 * the latest master volume setting in a field that GameLevel reads. Fake loads get a random master
 * volume added to the base fake settings.
 */
using System;
using System.Collections.Generic;
using RENNONOR.Platform;
using RENNONOR.Products.Endpoints;
using RENNONOR.Products.S700v2.Endpoints;
using RENNONOR.Products.Settings;
using RENNONOR.Utilities;

namespace RENNONOR.Products.S700v2
{

    // ================================================================================ //
    // S700v2PProduct                                                                   //
    // ================================================================================ //

    public class S700v2PProduct : S700v2Product
    {

        // ================================================================================ //
        // Settings                                                                         //
        // ================================================================================ //

        // The current master volume level
        private Settings.MasterVolumeSetting _masterVolumeSetting;

        // The current game level
        public override float GameLevel
        {
            get
            {
                // Read before the first MasterVolumeSetting has arrived through OnSettingUpdated,
                // the field is still null and this getter returns zero.
                return _masterVolumeSetting != null ? _masterVolumeSetting.Level : 0f;
            }
        }

        // ================================================================================ //
        // Endpoints                                                                        //
        // ================================================================================ //

        public S700v2PApplicationEndpoint ApplicationEndpoint { get; private set; }
        public S700v2PBootloaderEndpoint BootloaderEndpoint { get; private set; }

        // ================================================================================ //
        // Product                                                                          //
        // ================================================================================ //

        // The supported product identifier
        public override USB_PID ProductIdentifier
        {
            get
            {
                return USB_PID.S700v2P_APP;
            }
        }

        // The codename of the product
        public override string CodeName
        {
            get
            {
                return "700v2P";
            }
        }

        // The product's marketing name
        public override string MarketingName
        {
            get
            {
                return "Stealth 700 Gen 2 for PlayStation";
            }
        }

        // The product's console name
        public override string ConsoleName
        {
            get
            {
                return "PlayStation";
            }
        }

        // The list of device endpoints
        public override List<ProductEndpoint> Endpoints
        {
            get
            {
                // Built new on each read, with the application endpoint before the bootloader
                // endpoint, both created in the constructor.
                return new List<ProductEndpoint>(){
                    ApplicationEndpoint,
                    BootloaderEndpoint
                };
            }
        }

        protected override HashSet<ProductSetting> FakeSettings
        {
            get
            {
                // The base getter builds a new set on each read, so adding to it here changes
                // nothing shared.
                HashSet<ProductSetting> s = base.FakeSettings;
                // Adds a random master volume byte between 0 and 31 to the fake settings.
                s.Add(new Settings.MasterVolumeSetting(Utilities.Utilities.Random((byte)0, (byte)31)));
                return s;
            }
        }

        // Constructor
        public S700v2PProduct() {
            Logger.T("S700v2PProduct()");
            // Both endpoints are given this product and are created once, at construction.
            this.ApplicationEndpoint = new S700v2PApplicationEndpoint(this);
            this.BootloaderEndpoint = new S700v2PBootloaderEndpoint(this);
        }

        // -------------------------------------------------------------------------------- //
        // Settings resolution                                                              //
        // -------------------------------------------------------------------------------- //

        protected override void OnSettingUpdated(ProductSetting setting, bool broadcast = false) {
            // The base class handles its own setting types first; this override then picks up only
            // the master volume.
            base.OnSettingUpdated(setting, broadcast);
            Logger.D(String.Format("S700v2P.OnSettingUpdated(): {0}", setting));
            if (setting is Settings.MasterVolumeSetting mvs)
            {
                // Stored whether or not broadcast is set, so GameLevel reflects it at once.
                _masterVolumeSetting = mvs;
                // The listener hears of the new game level only for broadcast updates, and only
                // when one is set.
                if (broadcast && this.SettingsListener != null)
                {
                    this.SettingsListener.OnGameLevelChanged(mvs.Level);
                }
            }
        }
    }
}
