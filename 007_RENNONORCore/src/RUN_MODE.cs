namespace RENNONOR.Core
{
    /// <summary>
    /// Selects which environment the app runs against.
    /// </summary>
    public enum RUN_MODE
    {
        PRODUCTION = 0,
        STAGING = 1,
        DEVELOPMENT = 2
    }
}
