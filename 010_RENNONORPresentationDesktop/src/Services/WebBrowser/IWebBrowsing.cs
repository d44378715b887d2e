/*
 * Opens the given URL in a browser as an asynchronous operation.
 */
using System.Threading.Tasks;

namespace RENNONOR.Presentation.Desktop.Services.WebBrowser
{
    public interface IWebBrowsing
    {
        Task OpenBrowser(string url);
    }
}
