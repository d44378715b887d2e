namespace RENNONOR.Presentation.Mobile.Services.ShakeToLog
{
    public enum SHAKE_TO_LOG_MODE
    {
        ENABLED,
        DISABLED,
        NOT_SUPPORTED
    }
}
