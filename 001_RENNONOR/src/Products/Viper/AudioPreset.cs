/*
 * Holds an audio preset as a mode plus, for the custom-EQ mode, the custom EQ it refers to. Two
 * custom-EQ presets are equal when their EQ name keys match, and any other pair is equal when the
 * modes match.
 */
namespace RENNONOR.Products.Viper {
	public class AudioPreset {
		public AUDIO_PRESET_MODE Mode { get; set; }
		public CustomEQ CustomEQ { get; set; }

		public AudioPreset(AUDIO_PRESET_MODE mode) {
			Mode = mode;
			CustomEQ = null; // Default.
		}

		public AudioPreset(CustomEQ customEQ) {
			Mode = AUDIO_PRESET_MODE.CUSTOM_EQ;
			CustomEQ = customEQ;
		}

		public AudioPreset(AUDIO_PRESET_MODE mode, byte customEQNameKey) {
			Mode = mode;
			CustomEQ = new CustomEQ(customEQNameKey);
		}

		public override bool Equals(object another) {
			if (!(another is AudioPreset other)) {
				return false;
			}
			if (Mode == AUDIO_PRESET_MODE.CUSTOM_EQ && other.Mode == AUDIO_PRESET_MODE.CUSTOM_EQ) { // Custom EQ types are equal if their name keys match.
				return this.CustomEQ.NameKey == other.CustomEQ.NameKey;
			} else {
				return Mode == other.Mode;
			}
		}

		/// <summary>
		/// The hash agrees with Equals: custom-EQ presets hash by name key plus mode, so equal name
		/// keys give equal hashes.
		/// </summary>
		public override int GetHashCode() {
			if(Mode == AUDIO_PRESET_MODE.CUSTOM_EQ) {
				var customEQ = this.CustomEQ;
				return customEQ.NameKey.GetHashCode() + Mode.GetHashCode();
			}
			return Mode.GetHashCode();
		}

		public override string ToString() {
			return $"<{GetType().Name}>: Mode: {Mode}, CustomEQ: {CustomEQ}";
		}
	}
}
