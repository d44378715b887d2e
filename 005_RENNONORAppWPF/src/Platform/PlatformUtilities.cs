/*
 * Carries out main-window actions for the desktop shell. Minimizing or hiding the window pauses NX
 * demo audio and turns off the head-orientation and camera-preview streams; restoring turns some
 * of them back on. Each step acts only when the navigation service's top view model is a
 * HomeAtlasViewModel whose product is an AtlasProduct, and the audio steps also need CurrentTab 3
 * and NXEnabled. ToggleTootipVisibility hides or restores tooltips in every open window.
 */
using System.Windows;
using System.Windows.Controls;
using RENNONOR.Presentation.Desktop;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Products.Atlas;
using RENNONOR.Presentation.Desktop.ViewModel;
using RENNONOR.Presentation.Desktop.ViewModel.HomeViewModel.Atlas;
using RENNONOR.Presentation.Desktop.Services.PlatformUtilities;
using RENNONOR.Presentation.Desktop.Mobile.Services.Navigation;

[assembly: Xamarin.Forms.Dependency(typeof(RENNONOR.App.WPF.Platform.PlatformUtilities))]

namespace RENNONOR.App.WPF.Platform
{
	public class PlatformUtilities : IPlatformUtilities
	{
		public void MinimizeWindowAction()
		{
			// The window is minimized before audio and tracking are paused.
			Application.Current.MainWindow.WindowState = WindowState.Minimized;
			PauseAudioSample();
			DisableHeadtracking();
		}

		public void CloseWindowAction()
		{
			// Hides rather than closes the window.
			Application.Current.MainWindow.Hide();
			PauseAudioSample();
			DisableHeadtracking();
		}

        public void RestoreWindowAction()
        {
            // Resumes only on tab index 3 and when the product has an NX camera; demo audio also
            // requires NXEnabled, as in PauseAudioSample.
            if (AudioHubApp.CurrentTab == 3)
            {
                DesktopBaseViewModel topVM = RENNONORLocator.Instance.Resolve<ICSNavigationService>().GetTopViewModel();
                if (topVM != null)
                {
                    if (topVM is HomeAtlasViewModel)
                    {
                        if ((topVM as ProductViewModel).Product is AtlasProduct p)
                        {
                            if (p.NXCamera != null)
                            {
                                if ((topVM as HomeAtlasViewModel).NXEnabled)
                                {
                                    // Demo audio resumes only when NX is enabled, but head
                                    // orientation resumes whenever the product has an NX camera.
                                    p.EnableNXDemoAudio(true);
                                }
                                EnableHeadtracking();
                            }
                        }
                    }
                }
            }
        }

        public void ToggleTootipVisibility(bool isVisible)
        {
            // One collapsed tooltip style is built and sealed so that the same instance can be
            // shared by all windows.
            Style newStyle = new Style(typeof(ToolTip));
            newStyle.Setters.Add(new Setter(UIElement.VisibilityProperty, Visibility.Collapsed));
            newStyle.Seal();
            foreach (Window w in Application.Current.Windows)
            {
                if (!isVisible)
                {
                    // Keyed by the ToolTip type, so it acts as the implicit tooltip style in that
                    // window's resources.
                    w.Resources[typeof(ToolTip)] = newStyle;
                }
                else 
                {
                    // Removing the key brings back whatever tooltip style would otherwise apply.
                    w.Resources.Remove(typeof(ToolTip));
                }
            }
        }

		/// <summary>
		/// Turns off both streams whatever the tab or NXEnabled; EnableHeadtracking turns back on
		/// only head orientation, so camera preview stays off after a restore.
		/// </summary>
		void DisableHeadtracking()
        {
            DesktopBaseViewModel topVM = RENNONORLocator.Instance.Resolve<ICSNavigationService>().GetTopViewModel();
			if (topVM != null)
			{
				if (topVM is HomeAtlasViewModel)
				{
					if ((topVM as ProductViewModel).Product is AtlasProduct p)
					{
						p.EnableNXHeadOrientationStream(false);
						p.EnableNXCameraPreviewStream(false);
					}
				}
			}
		}

        void EnableHeadtracking()
        {
            DesktopBaseViewModel topVM = RENNONORLocator.Instance.Resolve<ICSNavigationService>().GetTopViewModel();
			if (topVM != null)
			{
				if (topVM is HomeAtlasViewModel)
				{
					if ((topVM as ProductViewModel).Product is AtlasProduct p)
					{
						p.EnableNXHeadOrientationStream(true);
					}
				}
			}
		}

		/// <summary>
		/// Same gate as the demo-audio resume: tab 3, a HomeAtlasViewModel with NXEnabled, and an
		/// AtlasProduct.
		/// </summary>
		void PauseAudioSample()
        {
			if (AudioHubApp.CurrentTab == 3)
			{
				DesktopBaseViewModel topVM = RENNONORLocator.Instance.Resolve<ICSNavigationService>().GetTopViewModel();
				if (topVM != null)
				{
					if (topVM is HomeAtlasViewModel && (topVM as HomeAtlasViewModel).NXEnabled)
					{
						if ((topVM as ProductViewModel).Product is AtlasProduct p)
						{
							p.EnableNXDemoAudio(false);
						}
					}
				}
			}
		}
	}
}
