/*
 * Registers the shared WinRT filesystem manager with the Xamarin.Forms DependencyService, adding
 * no behavior.
 */
[assembly: Xamarin.Forms.Dependency(typeof(RENNONOR.App.WPF.WinRT.FilesystemManager))]

namespace RENNONOR.App.WPF.WinRT
{
    public class FilesystemManager : RENNONOR.Platform.WinRT.DependencyService.Platform.FilesystemManager
    {
    }
}
