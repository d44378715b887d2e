/*
 * Feedback path template whose {0} is a composite-format placeholder.
 */
namespace RENNONOR.Presentation.Desktop.ViewModel.Utilities
{
    public static class Constants
    {
        public const string DROPBOX_WPF_PATH = "/app_diagnostics/mobile/cs/wpf/feedback/{0}";
    }
}
