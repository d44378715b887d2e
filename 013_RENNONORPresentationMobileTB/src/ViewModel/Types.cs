namespace RENNONOR.Presentation.Mobile.TB.ViewModel
{
    /// <summary>
    /// Byte-backed enums; the order of members sets their numeric values, so new members go at the
    /// end.
    /// </summary>
    public enum CONSOLE_TYPE : byte
    {
        XBOX,
        PLAYSTATION,
        OTHER,
    }

    public enum DUAL_MODE : byte
    {
        XBOX,
        PLAYSTATION,
        PC,
        DISCONNECT,
        UNKNOWN
    }

    public enum FEEDBACK_MODE : byte
    {
        FEEDBACK_SUPPORT,
        FEEDBACK_FEEDBACK,
        FEEDBACK_IMPROVE
    }
    public enum FEEDBACK_TYPE_MODE : byte
    {
        SUGGESTION,
        REPORT_BUG,
        CONNECTIVITY_ISSUE,
        OTHER
    }
}
