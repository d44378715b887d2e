/*
 * Platform service that opens the given URL in a web browser, asynchronously.
 */
using System.Threading.Tasks;

namespace RENNONOR.Core.Services.WebBrowsing
{
    public interface IWebBrowser
    {
        Task OpenWebBrowser(string url);
    }
}
