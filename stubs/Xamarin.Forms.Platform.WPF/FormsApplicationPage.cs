// Stand-in for Xamarin.Forms.Platform.WPF (not served): the WPF window that shows a Forms application.
using System.Windows;

namespace Xamarin.Forms.Platform.WPF
{
    public class FormsApplicationPage : Window
    {
        Application _application;

        /// <summary>
        /// Makes the application the current Forms application and keeps it for the window's
        /// lifetime; the real platform then renders its main page in the window.
        /// </summary>
        public void LoadApplication(Application application)
        {
            _application = application;
            Application.Current = application;
        }
    }
}
