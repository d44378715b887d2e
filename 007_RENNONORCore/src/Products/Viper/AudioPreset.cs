using System;

using Newtonsoft.Json;

namespace RENNONOR.Core.Products.Viper
{
    /// <summary>
    /// Audio preset for data
    /// </summary>
    public class AudioPreset
    {
        /// <summary>
        /// Gets or sets the mode.
        /// </summary>
        /// <value>The mode.</value>
        public AUDIO_PRESET_MODE Mode { get; set; }
        /// <summary>
        /// Gets or sets the custom eq.
        /// </summary>
        /// <value>The custom eq.</value>
        public CustomEQ CustomEQ { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="T:RENNONOR.Core.Products.Viper.AudioPreset"/> class.
        /// </summary>
        /// <param name="mode">Mode.</param>
        public AudioPreset(AUDIO_PRESET_MODE mode)
        {
            Mode = mode;
            // A preset built from a mode alone carries no EQ data, so CustomEQ stays null.
            CustomEQ = null;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="T:RENNONOR.Core.Products.Viper.AudioPreset"/> class.
        /// </summary>
        /// <param name="customEQ">Custom eq.</param>
        public AudioPreset(CustomEQ customEQ)
        {
            // Building from an EQ always marks the preset as CUSTOM_EQ, so Equals compares it by
            // EQ name key and name.
            Mode = AUDIO_PRESET_MODE.CUSTOM_EQ;
            CustomEQ = customEQ;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="T:RENNONOR.Core.Products.Viper.AudioPreset"/> class.
        /// </summary>
        /// <param name="mode">Mode.</param>
        /// <param name="customEQNameKey">Custom eq name key.</param>
        public AudioPreset(AUDIO_PRESET_MODE mode, byte customEQNameKey)
        {
            Mode = mode;
            // The caller's mode is kept as given, even when it is not CUSTOM_EQ, and an EQ is
            // still built from the name key.
            CustomEQ = new CustomEQ(customEQNameKey);
        }
        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to the current <see cref="T:RENNONOR.Core.Products.Viper.AudioPreset"/>.
        /// </summary>
        /// <param name="another">The <see cref="System.Object"/> to compare with the current <see cref="T:RENNONOR.Core.Products.Viper.AudioPreset"/>.</param>
        /// <returns><c>true</c> if the specified <see cref="System.Object"/> is equal to the current
        /// <see cref="T:RENNONOR.Core.Products.Viper.AudioPreset"/>; otherwise, <c>false</c>.</returns>
        public override bool Equals(object another)
        {
            var other = another as AudioPreset;

            if (other == null)
                return false;

            // Two custom-EQ presets match on the EQ's name key and name, not on the mode alone, so
            // different user EQs stay distinct. This reads CustomEQ on both sides, so each custom
            // preset here needs a non-null CustomEQ.
            if (Mode == AUDIO_PRESET_MODE.CUSTOM_EQ && other.Mode == AUDIO_PRESET_MODE.CUSTOM_EQ)
                return CustomEQ.NameKey == other.CustomEQ.NameKey && CustomEQ.Name == other.CustomEQ.Name;

            // Outside the both-custom case only the mode is compared, so a CUSTOM_EQ preset never
            // equals a preset with another mode, and any CustomEQ attached to a non-custom preset
            // is ignored.
            return Mode == other.Mode;
        }

        /// <summary>
        /// Serves as a hash function for a <see cref="T:RENNONOR.Core.Products.Viper.AudioPreset"/> object.
        /// </summary>
        /// <returns>A hash code for this instance that is suitable for use in hashing algorithms and data structures such as a hash table.</returns>
        public override int GetHashCode()
        {
            if (Mode == AUDIO_PRESET_MODE.CUSTOM_EQ)
            {
                // The custom-EQ hash adds the band values to the object's reference hash. Equals
                // compares the name key and name instead, so two presets that compare equal can
                // still hash differently.
                return (int)(CustomEQ.Low + CustomEQ.Mid + CustomEQ.High) + base.GetHashCode();
            }

            // Non-custom presets hash by object reference, so two equal presets with the same mode
            // can give different hashes.
            return base.GetHashCode();
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents the current <see cref="T:RENNONOR.Core.Products.Viper.AudioPreset"/>.
        /// </summary>
        /// <returns>A <see cref="System.String"/> that represents the current <see cref="T:RENNONOR.Core.Products.Viper.AudioPreset"/>.</returns>
        public override string ToString()
        {
            return $"<{GetType().Name}>: Mode: {Mode}, CustomEQ: {CustomEQ}";
        }
    }

    /// <summary>
    /// LED color for data
    /// </summary>
    public class LEDColor
    {
        /// <summary>
        /// Gets or sets the red LED strength (0 ~ 1).
        /// </summary>
        /// <value>The red LED strength (0 ~ 1).</value>
        public float R { get; set; }
        /// <summary>
        /// Gets or sets the green LED strength (0 ~ 1).
        /// </summary>
        /// <value>The green LED strength (0 ~ 1).</value>
        public float G { get; set; }
        /// <summary>
        /// Gets or sets the blue LED strength (0 ~ 1).
        /// </summary>
        /// <value>The blue LED strength (0 ~ 1).</value>
        public float B { get; set; }
        /// <summary>
        /// Gets or sets the name of the color.
        /// </summary>
        /// <value>The name of the color.</value>
        public string Name { get; set; }
        /// <summary>
        /// Gets or sets the name key of the color index.
        /// </summary>
        /// <value>The name key of the color index.</value>
        public byte NameKey { get; set; }
        /// <summary>
        /// Gets or sets the type of the LED color.
        /// </summary>
        /// <value>The type of the LED color.</value>
        [JsonIgnore]
        public LED_COLOR_TYPE Type { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="T:RENNONOR.Core.Products.Viper.LEDColor"/> class.
        /// </summary>
        /// <param name="r">The red LED strength (0 ~ 1).</param>
        /// <param name="g">The green LED strength (0 ~ 1).</param>
        /// <param name="b">The blue LED strength (0 ~ 1).</param>
        /// <param name="name">The name of the color.</param>
        public LEDColor(float r, float g, float b, string name = null)
        {
            R = r;
            G = g;
            B = b;
            Name = name;
            // Key 0 routes this colour to the RGB-tolerance branch of Equals.
            NameKey = 0;
            Type = LED_COLOR_TYPE.CUSTOM;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="T:RENNONOR.Core.Products.Viper.LEDColor"/> class.
        /// </summary>
        /// <param name="r">The red LED strength (0 ~ 1).</param>
        /// <param name="g">The green LED strength (0 ~ 1).</param>
        /// <param name="b">The blue LED strength (0 ~ 1).</param>
        /// <param name="name">The name of the color.</param>
        /// <param name="type">Type.</param>
        public LEDColor(float r, float g, float b, string name, LED_COLOR_TYPE type)
        {
            R = r;
            G = g;
            B = b;
            Name = name;
            NameKey = 0;
            Type = type;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="T:RENNONOR.Core.Products.Viper.LEDColor"/> class.
        /// </summary>
        /// <param name="r">The red LED strength (0 ~ 1).</param>
        /// <param name="g">The green LED strength (0 ~ 1).</param>
        /// <param name="b">The blue LED strength (0 ~ 1).</param>
        /// <param name="name">The name of the color.</param>
        /// <param name="nameKey">The name key of the color index.</param>
        [JsonConstructor]
        public LEDColor(float r, float g, float b, string name, byte nameKey)
        {
            R = r;
            G = g;
            B = b;
            Name = name;
            NameKey = nameKey;
            // This is the constructor Json.NET uses. Type is not serialised, so every deserialised
            // colour comes back as CUSTOM.
            Type = LED_COLOR_TYPE.CUSTOM;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="T:RENNONOR.Core.Products.Viper.LEDColor"/> class.
        /// </summary>
        /// <param name="nameKey">The name key of the color index.</param>
        public LEDColor(byte nameKey)
        {
            // Only the key is set here, so R, G and B stay 0, Name stays null and Type keeps the
            // enum's default value.
            NameKey = nameKey;
        }
        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to the current <see cref="T:RENNONOR.Core.Products.Viper.LEDColor"/>.
        /// </summary>
        /// <param name="another">The <see cref="System.Object"/> to compare with the current <see cref="T:RENNONOR.Core.Products.Viper.LEDColor"/>.</param>
        /// <returns><c>true</c> if the specified <see cref="System.Object"/> is equal to the current
        /// <see cref="T:RENNONOR.Core.Products.Viper.LEDColor"/>; otherwise, <c>false</c>.</returns>
        public override bool Equals(object another)
        {
            var other = another as LEDColor;

            if (other == null)
                return false;

            // A NameKey of 0 on both sides marks unnamed custom colours, which match when each
            // channel is within 0.001. A colour from the single-byte constructor with key 0 also
            // lands here.
            if (NameKey == 0 && other.NameKey == 0)
                return Core.Utilities.Utilities.Equal(R, other.R, 0.001f) && Core.Utilities.Utilities.Equal(G, other.G, 0.001f) && Core.Utilities.Utilities.Equal(B, other.B, 0.001f);

            // When either key is non-zero, the colours match by key and name only, so the RGB
            // values are ignored.
            return NameKey == other.NameKey && Name == other.Name;
        }

        /// <summary>
        /// Serves as a hash function for a <see cref="T:RENNONOR.Core.Products.Viper.LEDColor"/> object.
        /// </summary>
        /// <returns>A hash code for this instance that is suitable for use in hashing algorithms and data structures such as a hash table.</returns>
        public override int GetHashCode()
        {
            // A non-zero key is what Equals compares, so it is the hash too.
            if (NameKey != 0)
                return NameKey;
            // The sum is truncated to an int before the multiply, so only the integer part counts.
            // For example, R 0.4, G 0.5, B 0.3 sum to 1.2, truncate to 1, and give 100. Channels
            // in 0..1 give only 0, 100, 200 or 300.
            return (int)(R + G + B) * 100;
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents the current <see cref="T:RENNONOR.Core.Products.Viper.LEDColor"/>.
        /// </summary>
        /// <returns>A <see cref="System.String"/> that represents the current <see cref="T:RENNONOR.Core.Products.Viper.LEDColor"/>.</returns>
        public override string ToString()
        {
            return $"<{GetType().Name}>: R: {R}, G: {G}, B: {B}, Name: {Name}, NameKey: {NameKey}";
        }
    }
}
