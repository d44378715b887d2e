namespace RENNONOR.App.WPF.WinRT
{
    /// <summary>
    /// Adds nothing and inherits all behaviour from its base class.
    /// </summary>
    public class FilesystemManager : Platform.WinRT.DependencyService.Platform.FilesystemManager
    {
    }
}
