/*
 * Reports whether an internet connection is available, as a synchronous bool.
 */
namespace RENNONOR.Presentation.Desktop.Services.CSDevice
{
    public interface IInternetAvailability
    {
        bool IsIntenetAvailable();
    }
}
