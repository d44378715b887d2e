/*
 * Like the Atlas tabs, but Customize takes value 2 and Hotkeys 3 in place of Headtracking.
 */
namespace RENNONOR.Presentation.Desktop.ViewModel.HomeViewModel.Halo
{
    public enum Tabs
    {
        Dashboard = 0,
        AudioSettings = 1,
        Customize = 2,
        Hotkeys = 3,
        Disabled = 4,
        Uknown = 5
    }
}
