/*
 * Describes an LED color as float RGB components with an optional name and a one-byte name key.
 * Json.NET builds it through the name-key constructor, and its type is left out of the JSON. Two
 * colors compare by name key unless both keys are zero; in that case each RGB component is
 * compared through Utilities.Equal.
 */
using Newtonsoft.Json;
using RENNONOR.Utilities;

namespace RENNONOR.Products.Viper {
	public class LEDColor {
		public float R { get; set; }
		public float G { get; set; }
		public float B { get; set; }
		public string Name { get; set; }
		public byte NameKey { get; set; }
		[JsonIgnore] // End product doesn't need this.
		public LED_COLOR_TYPE Type { get; set; }

		public LEDColor(float r, float g, float b, string name = null) {
			R = r;
			G = g;
			B = b;
			Name = name;
			NameKey = 0x00;
			Type = LED_COLOR_TYPE.CUSTOM;
		}

		public LEDColor(float r, float g, float b, string name, LED_COLOR_TYPE type) {
			R = r;
			G = g;
			B = b;
			Name = name;
			NameKey = 0x00;
			Type = type;
		}

		[JsonConstructor]
		public LEDColor(float r, float g, float b, string name, byte nameKey) {
			R = r;
			G = g;
			B = b;
			Name = name;
			NameKey = nameKey;
			Type = LED_COLOR_TYPE.CUSTOM;
		}

		public LEDColor(byte nameKey) {
			NameKey = nameKey;
		}

		public override bool Equals(object another) {
			if (!(another is LEDColor other)) {
				return false;
			}
			if(NameKey == 0x00 && other.NameKey == 0x00) {
				return Utilities.Utilities.Equal(R, other.R) &&
				Utilities.Utilities.Equal(G, other.G) &&
				Utilities.Utilities.Equal(B, other.B);
			}
			return NameKey == other.NameKey;
		}

		public override int GetHashCode() {
			if (NameKey != 0x00) {
				return NameKey.GetHashCode();
			}
			// Colors without a key hash by the truncated RGB sum times 100, e.g. R 0, G 0, B 1
			// sums to 1 and hashes to 100.
			return (int)(R + G + B) * 100;
		}

		public override string ToString() {
			return $"<{GetType().Name}>: R: {R}, G: {G}, B: {B}, Name: {Name}, NameKey: {NameKey}";
		}
	}
}
