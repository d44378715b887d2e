// Stand-in for 005's PlatformUtilities: the window actions the desktop screens hand to the host. There is
// no window here: the host keeps the state the window is in and logs each action; minimizing and hiding
// the window deactivate the app and restoring it activates it again, as WPF reports to 005's App. As 005
// does, minimizing and hiding also quiet the Atlas home's demo audio and head tracking, and restoring on the
// head tracking tab turns them back on (the demo audio only while NX is enabled).
using RENNONOR.Core.Locator;
using RENNONOR.Core.Products.Atlas;
using RENNONOR.Presentation.Desktop;
using RENNONOR.Presentation.Desktop.Mobile.Services.Navigation;
using RENNONOR.Presentation.Desktop.Services.PlatformUtilities;
using RENNONOR.Presentation.Desktop.ViewModel.HomeViewModel.Atlas;

namespace RENNONOR.Host.Platform
{
    public enum WindowState
    {
        Normal,
        Minimized,
        Hidden
    }

    public sealed class PlatformUtilities : IPlatformUtilities
    {
        public WindowState WindowState { get; private set; }

        public bool TooltipsVisible { get; private set; } = true;

        public void MinimizeWindowAction() => SetWindowState(WindowState.Minimized);

        // The window hides in the tray; the app keeps running.
        public void CloseWindowAction() => SetWindowState(WindowState.Hidden);

        public void RestoreWindowAction() => SetWindowState(WindowState.Normal);

        public void ToggleTootipVisibility(bool isVisible)
        {
            TooltipsVisible = isVisible;
            FormsHost.Log.WriteLine($"[platform] tooltips visible: {isVisible}");
        }

        void SetWindowState(WindowState state)
        {
            var previous = WindowState;
            WindowState = state;
            FormsHost.Log.WriteLine($"[platform] window {state}");
            var atlas = RENNONORLocator.Instance.Resolve<ICSNavigationService>().GetTopViewModel() as HomeAtlasViewModel;
            if (atlas?.Product is AtlasProduct product)
            {
                if (state != WindowState.Normal)
                {
                    if (AudioHubApp.CurrentTab == 3 && atlas.NXEnabled)
                        product.EnableNXDemoAudio(false);
                    product.EnableNXHeadOrientationStream(false);
                    product.EnableNXCameraPreviewStream(false);
                }
                else if (AudioHubApp.CurrentTab == 3 && product.NXCamera != null)
                {
                    if (atlas.NXEnabled)
                        product.EnableNXDemoAudio(true);
                    product.EnableNXHeadOrientationStream(true);
                }
            }
            if (previous == WindowState.Normal && state != WindowState.Normal)
                HostLifecycle.MoveToBackground();
            else if (previous != WindowState.Normal && state == WindowState.Normal)
                HostLifecycle.MoveToForeground();
        }
    }
}
