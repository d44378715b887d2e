/*
 * Pins the S700v2 attenuation range to -127..0 dB on top of the shared attenuation setting;
 * concrete subclasses supply the rest, and both constructors hand their level unchanged to the
 * base class.
 */
namespace RENNONOR.Core.Products.S700v2.Settings {
    public abstract class AttenuationLevelSetting : Core.Products.Settings.AttenuationLevelSetting, Analytics.IAnalyticSetting {
        public override short MinDBLevel {
            get {
                return -127;
            }
        }

        public override short MaxDBLevel {
            get {
                return 0;
            }
        }

        public AttenuationLevelSetting( float normalizedLevel ) : base( normalizedLevel ) { }
        public AttenuationLevelSetting( byte serializedLevel ) : base( serializedLevel ) { }
    }
}
