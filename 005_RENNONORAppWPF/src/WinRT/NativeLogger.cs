/*
 * Registers the shared WinRT native logger with the Xamarin.Forms DependencyService, adding no
 * behavior.
 */
[assembly: Xamarin.Forms.Dependency(typeof(RENNONOR.App.WPF.WinRT.NativeLogger))]

namespace RENNONOR.App.WPF.WinRT
{
    public class NativeLogger : RENNONOR.Platform.WinRT.DependencyService.Platform.NativeLogger
    {
    }
}
