namespace RENNONOR.Presentation.Mobile.Services.ShakeToLog
{
    /// <summary>
    /// Shaking the phone offers to send the app's log.
    /// </summary>
    public interface IShakeToLog
    {
        SHAKE_TO_LOG_MODE ShakeToLogStatus { get; }

        void EnableShakeToLog(bool enable);
    }
}
