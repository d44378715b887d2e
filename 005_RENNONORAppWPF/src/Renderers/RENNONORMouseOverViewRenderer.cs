/*
 * Mirrors the WPF mouse hover over a MouseOverView into its IsMouseOver property, but only while
 * IsControlEnabled is true. OnElementChanged subscribes the two mouse handlers once and keeps the
 * view for them to use.
 */
using System.Windows;
using System.Windows.Input;
using Xamarin.Forms.Platform.WPF;
using RENNONOR.Presentation.Desktop.View.Controls;

[assembly: Xamarin.Forms.ExportRenderer(typeof(RENNONOR.Presentation.Desktop.View.Controls.MouseOverView), typeof(RENNONOR.App.WPF.Renderers.RENNONORMouseOverViewRenderer))]

namespace RENNONOR.App.WPF.Renderers
{
    public class RENNONORMouseOverViewRenderer : BoxViewRenderer
    {
        private bool _eventIsRegistered;

        private MouseOverView _mouseOverView;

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

            // The flag prevents a second subscription, which would run each handler twice per
            // event.
            if (_eventIsRegistered)
            {
                return;
            }

            _eventIsRegistered = true;
            // The view is stored before the handlers are attached, because both handlers read it.
            _mouseOverView = e.NewElement as MouseOverView;

            Control.MouseEnter += Control_MouseEnter;
            Control.MouseLeave += Control_MouseLeave;
        }

        private void Control_MouseLeave(object sender, MouseEventArgs e)
        {
            // While the view is disabled, hover changes are ignored. IsMouseOver keeps whatever
            // value it had when IsControlEnabled turned false.
            if (!_mouseOverView.IsControlEnabled)
            {
                return;
            }

            // The property is written only when its value actually changes, here from true to
            // false.
            if (!_mouseOverView.IsMouseOver)
            {
                return;
            }

            _mouseOverView.IsMouseOver = false;
        }

        private void Control_MouseEnter(object sender, MouseEventArgs e)
        {
            if (!_mouseOverView.IsControlEnabled)
            {
                return;
            }

            // Likewise, only a change from false to true is written.
            if (_mouseOverView.IsMouseOver)
            {
                return;
            }

            _mouseOverView.IsMouseOver = true;
        }
    }
}
