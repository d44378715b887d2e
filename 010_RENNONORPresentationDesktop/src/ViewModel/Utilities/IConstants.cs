/*
 * Per-product configuration values: the Dropbox token and path, the app and product names, links
 * to the app, privacy policy, support, FAQ, contact and social pages, and a method that builds a
 * readable class name from a class name and a product name.
 */
namespace RENNONOR.Presentation.Desktop.ViewModel.Utilities
{
    public interface IConstants
    {
        string DropboxAccessToken { get; }
        string DropboxPath { get; }
        string AppName { get; }
        string GetAppLink { get; }
        string ProductName { get; }
        string PrivacyPolicyLink { get; }
        string TechSupportLink { get; }
        string FacebookLink { get; }
        string TwitterLink { get; }
        string InstagramLink { get; }
        string YoutubeLink { get; }
        string DiscordLink { get; }
        string FAQLink { get; }
        string ContactUsLink { get; }

        string GetHumanReadableClassName(string className, string productName);

    }
}
