namespace RENNONOR.App.WPF.WinRT
{
    /// <summary>
    /// Adds nothing and inherits all behaviour from its base class.
    /// </summary>
    public class DesktopUpdaterWrapper : Platform.WinRT.DependencyService.Platform.DesktopUpdaterWrapper
    {
    }
}
