namespace RENNONOR.Core.Platform
{
    /// <summary>
    /// Foreground or background state of the app.
    /// </summary>
    public enum VISIBILITY
    {
        FOREGROUND,
        BACKGROUND
    }
}
