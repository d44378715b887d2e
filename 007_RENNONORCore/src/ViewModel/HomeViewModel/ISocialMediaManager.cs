/*
 * Declares three awaitable actions: two link clicks and opening a URI string.
 */
using System.Threading.Tasks;

namespace RENNONOR.Core.ViewModel.HomeViewModel
{
    public interface ISocialMediaManager
    {
        Task SelriMexBlogClicked();
        Task TwitchClicked();

        Task OpenBrowserInApp(string uri);
    }
}
