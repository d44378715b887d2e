namespace RENNONOR.Presentation.Mobile.ViewModel
{
    /// <summary>
    /// Byte-backed enums; the order of members sets their numeric values, so new members go at the
    /// end.
    /// </summary>
    public enum RATING_TYPE : byte
    {
        RATING_STORE,
        RATING_FEEDBACK,
        NONE,
        RATING_ENJOY
    }
    public enum FEEDBACK_MODE : byte
    {
        FEEDBACK_SUPPORT,
        FEEDBACK_FEEDBACK,
        FEEDBACK_IMPROVE,
        MAIN
    }
    public enum FEEDBACK_TYPE_MODE : byte
    {
        SUGGESTION,
        REPORT_BUG,
        CONNECTIVITY_ISSUE,
        OTHER
    }
}
