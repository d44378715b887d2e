using System.Threading.Tasks;

namespace RENNONOR.Presentation.Mobile.Services.WebBrowser
{
    /// <summary>
    /// Opens a URL in the platform's browser; implemented by the platform project.
    /// </summary>
    public interface IWebBrowsing
    {
        Task OpenBrowser(string url);
    }
}
