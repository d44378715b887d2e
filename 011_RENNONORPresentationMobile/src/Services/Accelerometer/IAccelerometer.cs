namespace RENNONOR.Presentation.Mobile.Services.Accelerometer
{
    public interface IAccelerometer
    {
        /// <summary>
        /// Starts or stops listening for shakes, as the logger's shake-to-log setting says.
        /// </summary>
        void UpdateShakeToLog();
    }
}
