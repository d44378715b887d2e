namespace RENNONOR.Presentation.Mobile.ViewModel
{
    /// <summary>
    /// Which rating prompt is due. Byte-backed; new members go at the end.
    /// </summary>
    public enum RATING_TYPE : byte
    {
        RATING_STORE,
        RATING_FEEDBACK,
        NONE,
        RATING_ENJOY
    }
}
