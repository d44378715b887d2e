/*
 * Renders a DropdownCell as a WPF layout. It turns the cell's highlight on while the mouse is over
 * it and off when the mouse leaves. The element is stored once in cell, and both mouse handlers
 * use it.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using Xamarin.Forms.Platform.WPF;
using RENNONOR.Presentation.Desktop.View.Controls.DropdownControls;

[assembly: Xamarin.Forms.ExportRenderer(typeof(RENNONOR.Presentation.Desktop.View.Controls.DropdownControls.DropdownCell), typeof(RENNONOR.App.WPF.Renderers.RENNONORDropdownCellRenderer))]

namespace RENNONOR.App.WPF.Renderers
{
    public class RENNONORDropdownCellRenderer : LayoutRenderer
    {
        private bool _isEventRegistered;

        private DropdownCell cell;


        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Layout> e)
        {
            base.OnElementChanged(e);

            if (Control == null)
            {
                return;
            }

            // Only a first attachment reaches the code below; a replaced or removed element
            // returns early.
            if (e.OldElement != null || e.NewElement == null)
            {
                return;
            }
            
            cell = (DropdownCell)e.NewElement;

            // Subscribing at most once per renderer keeps each mouse entry or exit from calling
            // ShowHighlight twice.
            if (_isEventRegistered)
            {
                return;
            }

            _isEventRegistered = true;
            Control.MouseEnter += Control_MouseEnter;
            Control.MouseLeave += Control_MouseLeave;
        }

        private void Control_MouseLeave(object sender, MouseEventArgs e) => cell.ShowHighlight(false);
        private void Control_MouseEnter(object sender, MouseEventArgs e) => cell.ShowHighlight(true);
    }
}
