namespace RENNONOR.Presentation.Mobile.ViewModel.Utilities
{
    /// <summary>
    /// Read-only names and links each mobile app supplies. GetHumanReadableClassName turns a view
    /// model class name into the screen name analytics logs for the given product.
    /// </summary>
    public interface IConstants
    {
        string DropboxAccessToken { get; }
        string DropboxPath { get; }
        string AppName { get; }
        string GetAppLink { get; }
        string PrivacyPolicyLink { get; }
        string TechSupportLink { get; }
        string FacebookLink { get; }
        string TwitterLink { get; }
        string InstagramLink { get; }
        string YoutubeLink { get; }
        string FAQLink { get; }
        string ContactUsLink { get; }

        string GetHumanReadableClassName(string className, string productName);
    }
}
