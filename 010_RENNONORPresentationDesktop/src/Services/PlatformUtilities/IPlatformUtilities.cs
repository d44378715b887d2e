/*
 * Platform window actions: minimize, close, restore, and showing or hiding tooltips.
 */
namespace RENNONOR.Presentation.Desktop.Services.PlatformUtilities
{
    public interface IPlatformUtilities
    {
        void MinimizeWindowAction();
        void CloseWindowAction();
        void RestoreWindowAction();
        void ToggleTootipVisibility(bool isVisible);
    }
}
