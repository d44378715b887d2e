/*
 * Renders a DropDownOptionControl as a WPF layout. When the option has tooltip text, it shows that
 * text in a styled tooltip, and it closes the option when the mouse leaves. OnElementChanged
 * stores the element in cell, which the MouseLeave handler reads later.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using Xamarin.Forms.Platform.WPF;
using RENNONOR.Presentation.Desktop.View.Controls.DropdownControls;

[assembly: Xamarin.Forms.ExportRenderer(typeof(RENNONOR.Presentation.Desktop.View.Controls.DropdownControls.DropDownOptionControl), typeof(RENNONOR.App.WPF.Renderers.RENNONORDropDownOptionControlRenderer))]

namespace RENNONOR.App.WPF.Renderers
{
    public class RENNONORDropDownOptionControlRenderer : LayoutRenderer
    {
        private bool _isEventRegistered;

        private DropDownOptionControl cell;

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Layout> e)
        {
            base.OnElementChanged(e);

            if (Control == null)
            {
                return;
            }

            // Only the first attachment of an element is handled. If the element is replaced or
            // removed, the method returns early and leaves cell and the tooltip as they were.
            if (e.OldElement != null || e.NewElement == null)
            {
                return;
            }

            cell = (DropDownOptionControl)e.NewElement;

            if (!string.IsNullOrEmpty(cell.TooltipText))
            {
                var textBox = new TextBox()
                {
                    Text = cell.TooltipText,
                    Style = (Style)Application.Current.Resources["ToolTip_Label"]
                };

                var tt = new ToolTip()
                {
                    Content = textBox,
                    Padding = new System.Windows.Thickness(0),
                    Margin = new System.Windows.Thickness(0),
                };

                Control.ToolTip = tt;
            }

            // The flag keeps MouseLeave from being subscribed twice on the same renderer, which
            // would call Close twice per leave.
            if (_isEventRegistered)
            {
                return;
            }

            _isEventRegistered = true;
            Control.MouseLeave += Control_MouseLeave;
        }

        /// <summary>
        /// The null-conditional call ignores a leave event while no element is stored.
        /// </summary>
        private void Control_MouseLeave(object sender, MouseEventArgs e) => cell?.Close();
    }
}
