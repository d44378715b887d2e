/*
 * Holds the App Center key as a compile-time string constant.
 */
namespace RENNONOR.App.TB.Android
{
    public class Constants
    {
        public const string APP_CENTER_KEY = "YOUR_APP_CENTER_KEY";
    }
}
