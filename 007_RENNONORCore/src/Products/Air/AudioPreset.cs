namespace RENNONOR.Core.Products.Air
{
    /// <summary>
    /// One of the earbuds' EQ presets. The device knows a preset by its mode byte alone (it
    /// stores no EQ values for it), so two presets are equal when their modes are.
    /// </summary>
    public class AudioPreset
    {
        public AUDIO_PRESET_MODE Mode { get; set; }

        public AudioPreset(AUDIO_PRESET_MODE mode)
        {
            Mode = mode;
        }

        public override bool Equals(object another)
        {
            var other = another as AudioPreset;
            if (other == null)
            {
                return false;
            }
            return Mode == other.Mode;
        }

        public override int GetHashCode()
        {
            return (int)Mode;
        }

        public override string ToString()
        {
            return $"<{GetType().Name}>: Mode: {Mode}";
        }
    }
}
