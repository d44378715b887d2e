/*
 * Atlas home tabs; the Disabled name matches the "Disabled" text SelectedTabConverter checks.
 */
namespace RENNONOR.Presentation.Desktop.ViewModel.HomeViewModel.Atlas
{
    public enum Tabs
    {
        Dashboard = 0,
        AudioSettings = 1,
        Hotkeys = 2,
        Headtracking = 3,
        Disabled = 4,
        Uknown = 5
    }
}
