/*
 * Describes the game EQ preset: a mode, a subtype and, when custom presets exist, a CustomEQ whose
 * high, mid and low bands are floats converted to and from the device's signed byte steps. The
 * three SerializedCustomEQ properties are the byte view, and each access converts through the two
 * private static helpers against MaxEQBand. Whether the EQ is visible at all depends on Subtype
 * and NumCustomPresets through the GameCustomEQ getter.
 */
using System;
using RENNONOR.Core.Products.Settings;

namespace RENNONOR.Core.Products.S700v2.Settings {
    public class GamePresetSetting : ProductSetting {
        public enum SUBTYPE {
            SNAPSHOT,
            ACTIVATE,
            STORE_CUSTOM,
            PREVIEW_CUSTOM
        };

        public virtual byte MinEQBand {
            get {
                return 0;
            }
        }

        public virtual byte MaxEQBand {
            get {
                return 6;
            }
        }

        /// <summary>
        /// Reading or writing any band goes through the GameCustomEQ getter, so it throws
        /// NullReferenceException whenever that getter returns null.
        /// </summary>
        public byte SerializedCustomEQHigh {
            get {
                return SerializedEQBandFromNormalizedFloat(GameCustomEQ.High, MaxEQBand);
            }
            set {
                GameCustomEQ.High = NormalizedFloatFromSerializedEQBand(value, MaxEQBand);
            }
        }

        public byte SerializedCustomEQMid {
            get {
                return SerializedEQBandFromNormalizedFloat(GameCustomEQ.Mid, MaxEQBand);
            }
            set {
                GameCustomEQ.Mid = NormalizedFloatFromSerializedEQBand(value, MaxEQBand);
            }
        }

        public byte SerializedCustomEQLow {
            get {
                return SerializedEQBandFromNormalizedFloat(GameCustomEQ.Low, MaxEQBand);
            }
            set {
                GameCustomEQ.Low = NormalizedFloatFromSerializedEQBand(value, MaxEQBand);
            }
        }

        public GAME_PRESET_MODE Mode { get; set; }
        public int NumCustomPresets { get; private set; }

        private CustomEQ _gameCustomEQ;
        public CustomEQ GameCustomEQ {
            get {
                // Subtype defaults to SNAPSHOT, so an instance built by the mode-only or CustomEQ
                // constructor reports null here until Subtype is set to another value.
                if (Subtype == SUBTYPE.SNAPSHOT && NumCustomPresets == 0)
                    return null;
                else
                    return _gameCustomEQ;
            }
            set {
                _gameCustomEQ = value;
            }
        }

        public SUBTYPE Subtype { get; set; }

        public GamePresetSetting( GAME_PRESET_MODE mode, int numCustomPresets, byte customEQSerializedHigh, byte customEQSerializedMid, byte customEQSerializedLow ) {
            Mode = mode;
            // NumCustomPresets is set before the band setters below because they reach the EQ
            // through the getter, which returns null while NumCustomPresets is 0 under the default
            // SNAPSHOT subtype.
            NumCustomPresets = numCustomPresets;
            if (numCustomPresets > 0)
            {
                GameCustomEQ = new CustomEQ(0);
                SerializedCustomEQHigh = customEQSerializedHigh;
                SerializedCustomEQMid = customEQSerializedMid;
                SerializedCustomEQLow = customEQSerializedLow;
            }
        }

        public GamePresetSetting( GAME_PRESET_MODE mode ) {
            Mode = mode;
        }

        public GamePresetSetting( CustomEQ eq ) {
            Mode = GAME_PRESET_MODE.CUSTOM;
            GameCustomEQ = eq;
        }

        private static byte SerializedEQBandFromNormalizedFloat( float sliderVal, byte maxEQBand ) {
            byte serializedEQ;
            // Maps 0..1 to a step in 0..2*maxEQBand with round-half-to-even; with maxEQBand 6, 0.5
            // gives step 6 (flat), 1.0 gives 12, and 0.3 gives 3.6, rounded to 4.
            int sliderVal_int = Convert.ToByte( sliderVal * ( maxEQBand * 2 ) );

            if( sliderVal_int >= maxEQBand ) {
                serializedEQ = (byte)( sliderVal_int - maxEQBand );
            }
            else {
                // Below the midpoint the negative offset is stored as its two's-complement byte:
                // step 3 is offset -3, giving 255 - 2 = 253, and step 0 gives 250.
                sliderVal_int = -( sliderVal_int - maxEQBand );
                serializedEQ = Convert.ToByte( byte.MaxValue - ( sliderVal_int - 1 ) );
            }

            return serializedEQ;
        }

        private static float NormalizedFloatFromSerializedEQBand( byte eqBandByte, byte maxEQBand ) {
            float normalizedBand;
            // Bytes up to maxEQBand are positive offsets above 0.5, so 3 with maxEQBand 6 gives
            // 0.75; larger bytes are negative offsets, so 253 gives 3 and 0.5 - 3/12 = 0.25, the
            // inverse of the encoder.
            if( eqBandByte <= maxEQBand ) {
                normalizedBand = 0.5f + (float)eqBandByte / maxEQBand * 0.5f;
            }
            else {
                float sliderVal = byte.MaxValue - eqBandByte + 1;
                normalizedBand = 0.5f - sliderVal / ( maxEQBand * 2 );
            }
            return normalizedBand;
        }
        #region Overrides

        public override bool Equals( object another ) {
            if( another == null ) {
                return false;
            }
            if( another is GamePresetSetting ) {
                // Only Mode and the EQ returned by the getter are compared, the EQ with CustomEQ's
                // != operator; Subtype and NumCustomPresets count only through their effect on
                // that getter.
                if( ((GamePresetSetting)another).Mode != Mode ||
                    ((GamePresetSetting)another).GameCustomEQ != GameCustomEQ ) {
                    return false;
                }
                else {
                    return true;
                }
            }
            return false;
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }

        public override String ToString() {
            return String.Format( "<{0}>: Subtype: {1}, Mode: {2}, GameCustomEQ: {3}", GetType().Name, Subtype, Mode, GameCustomEQ );
        }

        #endregion

        #region Equals and Comparators

        public static bool operator ==( GamePresetSetting lhs, GamePresetSetting rhs ) {
            // A null lhs equals only a null rhs.
            if( (object)lhs == null ) {
                return (object)rhs == null;
            }
            return lhs.Equals( rhs );
        }

        public static bool operator !=( GamePresetSetting lhs, GamePresetSetting rhs ) {
            // Mirrors == so that the two operators always give opposite results, null operands
            // included.
            if( (object)lhs == null ) {
                return (object)rhs != null;
            }
            return !lhs.Equals( rhs );
        }

        #endregion
    }
}
