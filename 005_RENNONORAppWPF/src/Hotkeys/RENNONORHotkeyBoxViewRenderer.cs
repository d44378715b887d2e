/*
 * Renders a HotkeyBoxView and forwards native mouse events to its commands. Entering runs
 * MouseEnterAction with true, leaving runs the same command with false, and releasing a mouse
 * button runs MouseUpAction with null. The handlers are attached only on an element change where a
 * native control exists and a new element replaces no old one.
 */
#region Usings

using System.Windows.Input;
using Xamarin.Forms.Platform.WPF;
using RENNONOR.Presentation.Desktop.View.Controls.HotkeyControls;

#endregion

[assembly: Xamarin.Forms.ExportRenderer(typeof(RENNONOR.Presentation.Desktop.View.Controls.HotkeyControls.HotkeyBoxView), typeof(RENNONOR.App.WPF.Hotkeys.RENNONORHotkeyBoxViewRenderer))]

namespace RENNONOR.App.WPF.Hotkeys
{
    public class RENNONORHotkeyBoxViewRenderer : BoxViewRenderer
    {
        #region Fields

        private bool              _eventIsRegistered;
        private HotkeyBoxView _boxview;

        #endregion

        #region Override

        protected override void OnElementChanged(Xamarin.Forms.Platform.WPF.ElementChangedEventArgs<Xamarin.Forms.BoxView> e)
        {
            base.OnElementChanged(e);

            if (Control == null) return;

            if (e.OldElement != null) return;

            if (e.NewElement == null) return;

            // The flag keeps the handlers from being attached twice to the same renderer.
            if (_eventIsRegistered) return;

            _eventIsRegistered = true;

            // An as-cast, so _boxview is null when the element is a plain BoxView.
            _boxview = e.NewElement as HotkeyBoxView;

            Control.MouseEnter += Control_MouseEnter;
            Control.MouseLeave += Control_MouseLeave;

            Control.MouseUp += Control_MouseUp;
        }

        #endregion
       
        #region Event

        private void Control_MouseUp(object sender, MouseButtonEventArgs e)
        {
            _boxview.MouseUpAction?.Execute(null);
        }

        private void Control_MouseLeave(object sender, MouseEventArgs e)
        {
            _boxview.MouseEnterAction?.Execute(false);
        }

        private void Control_MouseEnter(object sender, MouseEventArgs e)
        {
            _boxview.MouseEnterAction?.Execute(true);
        }

        #endregion
    }
}
