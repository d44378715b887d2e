/*
 * Registers the shared WinRT desktop updater with the Xamarin.Forms DependencyService under this
 * app's namespace, adding no behavior.
 */
[assembly: Xamarin.Forms.Dependency(typeof(RENNONOR.App.WPF.WinRT.DesktopUpdaterWrapper))]

namespace RENNONOR.App.WPF.WinRT
{
    public class DesktopUpdaterWrapper : RENNONOR.Platform.WinRT.DependencyService.Platform.DesktopUpdaterWrapper
    {
    }
}
