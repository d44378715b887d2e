/*
 * Highlights a DropdownOptionCell while the pointer is over it. Mouse enter calls
 * ShowHighlight(true) and mouse leave calls ShowHighlight(false). The handlers are attached once,
 * when a native control exists and a new element replaces no old one.
 */
#region Usings

using System.Windows.Input;
using Xamarin.Forms.Platform.WPF;
using RENNONOR.Presentation.Desktop.View.Controls.DropdownControls;

#endregion

[assembly: Xamarin.Forms.ExportRenderer(typeof(RENNONOR.Presentation.Desktop.View.Controls.DropdownControls.DropdownOptionCell), typeof(RENNONOR.App.WPF.Renderers.RENNONORDropdownOptionCellRenderer))]

namespace RENNONOR.App.WPF.Renderers
{
    public class RENNONORDropdownOptionCellRenderer : LayoutRenderer
    {
        #region Fields

        private bool                    _isEventRegistered;
        private DropdownOptionCell cell;

        #endregion

        #region Override

        protected override void OnElementChanged(Xamarin.Forms.Platform.WPF.ElementChangedEventArgs<Xamarin.Forms.Layout> e)
        {
            base.OnElementChanged(e);

            if (Control == null) return;

            if (e.OldElement != null) return;

            if (e.NewElement == null) return;

            // A direct cast, so an element of any other type throws InvalidCastException.
            cell = (DropdownOptionCell)e.NewElement;

            // The flag keeps the enter and leave handlers from being attached twice.
            if (_isEventRegistered) return;

            _isEventRegistered = true;

            Control.MouseEnter += Control_MouseEnter;
            Control.MouseLeave += Control_MouseLeave;
        }

        #endregion

        #region Event

        private void Control_MouseLeave(object sender, MouseEventArgs e)
        {
            cell.ShowHighlight(false);
        }

        private void Control_MouseEnter(object sender, MouseEventArgs e)
        {
            cell.ShowHighlight(true);
        }

        #endregion
    }
}
