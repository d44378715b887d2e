namespace RENNONOR.Core.Platform
{
    /// <summary>
    /// Foreground or background state of the app.
    /// </summary>
    public enum VISIBILITY
    {
        FOREGROUND,
        BACKGROUND,

        // Names the hosts pass for the same two states.
        VISIBLE = FOREGROUND,
        INVISIBLE = BACKGROUND,
        Resume = FOREGROUND,
        Pause = BACKGROUND
    }
}
