namespace RENNONOR.Core
{
    /// <summary>
    /// Selects which environment the app runs against.
    /// </summary>
    public enum RUN_MODE
    {
        PRODUCTION = 0,
        STAGING = 1,
        DEVELOPMENT = 2,
        STORE = 3,
        NOTIGERED = 4,
        TESTFLIGHT = 5,
        ANDROIDBETA = 6,
        ANDROIDALPHA = 7,
        CUSTOM = 8,
        THEN_BY_DAYS = 9,

        // Other names the apps use for the three modes above.
        Release = PRODUCTION,
        UAT = STAGING,
        STAGING_MODE = STAGING,
        Debug = DEVELOPMENT,
        DEV_MODE = DEVELOPMENT
    }
}
