/*
 * Holds the App Center key that MainWindow passes to AppCenter.Start.
 */
namespace RENNONOR.App.WPF
{
    public class Constants
    {
        public const string APP_CENTER_KEY = "YOUR_APP_CENTER_SECRET";
    }
}
