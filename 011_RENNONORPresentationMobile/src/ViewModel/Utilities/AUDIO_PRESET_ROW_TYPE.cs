namespace RENNONOR.Presentation.Mobile.ViewModel.Utilities
{
    /// <summary>
    /// The title rows of the audio preset list: the standard presets, then the custom EQ presets.
    /// DEFAULT is the name the equalizer screen uses for the standard row.
    /// </summary>
    public enum AUDIO_PRESET_ROW_TYPE : byte
    {
        STANDARD,
        CUSTOM_EQ,
        DEFAULT = STANDARD
    }
}
