// Stand-in for Rg.Plugins.Popup.Extensions (the package is not served here). RENNONOR imports this
// namespace but calls none of its INavigation extensions; popups go through PopupNavigation.Instance.
namespace Rg.Plugins.Popup.Extensions
{
    public static class NavigationExtension
    {
    }
}
