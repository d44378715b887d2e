/*
 * Makes a BoxViewDragWindow act as a drag handle: pressing the left mouse button on its native
 * control moves the whole main window with the mouse. The handler is subscribed once, on the first
 * element attached.
 */
using System.Windows;
using System.Windows.Input;
using Xamarin.Forms.Platform.WPF;

[assembly: Xamarin.Forms.ExportRenderer(typeof(RENNONOR.Presentation.Desktop.View.Controls.BoxViewControls.BoxViewDragWindow), typeof(RENNONOR.App.WPF.Renderers.RENNONORWinBoxViewDragWindowRenderer))]

namespace RENNONOR.App.WPF.Renderers
{
    public class RENNONORWinBoxViewDragWindowRenderer : BoxViewRenderer
    {
        private bool _isEventRegistered;

        protected override void OnElementChanged(Xamarin.Forms.Platform.WPF.ElementChangedEventArgs<Xamarin.Forms.BoxView> e)
        {
            base.OnElementChanged(e);

            if (Control == null)
            {
                return;
            }

            if (e.OldElement != null || e.NewElement == null)
            {
                return;
            }

            if (_isEventRegistered)
            {
                return;
            }

            _isEventRegistered = true;
            Control.MouseDown += Control_MouseDown;
        }

        private void Control_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws unless the left button is down, so presses of other buttons are
            // ignored rather than passed to it.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                Application.Current.MainWindow.DragMove();
            }
        }
    }
}
