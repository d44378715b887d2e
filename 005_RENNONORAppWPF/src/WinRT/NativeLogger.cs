namespace RENNONOR.App.WPF.WinRT
{
    /// <summary>
    /// Adds nothing; all behaviour comes from the base class.
    /// </summary>
    public class NativeLogger : Platform.WinRT.DependencyService.Platform.NativeLogger
    {
    }
}
