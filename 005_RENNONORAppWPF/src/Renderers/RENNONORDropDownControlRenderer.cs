/*
 * Renders a DropDownControl with an optional tooltip and closes the dropdown when the pointer
 * leaves it. The tooltip is built like the other custom renderers build theirs: a TextBox styled
 * by ToolTip_Label inside a ToolTip with zero padding and margin. It runs only when a native
 * control exists and a new element replaces no old one.
 */
#region Usings

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Xamarin.Forms.Platform.WPF;
using RENNONOR.Presentation.Desktop.View.Controls.DropdownControls;

#endregion

[assembly: Xamarin.Forms.ExportRenderer(typeof(RENNONOR.Presentation.Desktop.View.Controls.DropdownControls.DropDownControl), typeof(RENNONOR.App.WPF.Renderers.RENNONORDropDownControlRenderer))]

namespace RENNONOR.App.WPF.Renderers
{
    public class RENNONORDropDownControlRenderer : LayoutRenderer
    {
        #region Fields

        private bool                    _isEventRegistered;
        private DropDownControl cell;

        #endregion

        #region Override

        protected override void OnElementChanged(Xamarin.Forms.Platform.WPF.ElementChangedEventArgs<Xamarin.Forms.Layout> e)
        {
            base.OnElementChanged(e);

            if (Control == null) return;

            if (e.OldElement != null) return;

            if (e.NewElement == null) return;

            cell = (DropDownControl)e.NewElement;

            if (!string.IsNullOrEmpty(cell.TooltipText))
            {
                var textBox = new TextBox { Text = cell.TooltipText, Style = (Style)Application.Current.Resources["ToolTip_Label"] };

                var tooltip = new ToolTip { Content = textBox, Padding = new Thickness(0), Margin = new Thickness(0) };

                Control.ToolTip = tooltip;
            }

            // The tooltip above is set on every qualifying change, while this guard attaches the
            // MouseLeave handler once.
            if (_isEventRegistered) return;

            _isEventRegistered = true;

            Control.MouseLeave += Control_MouseLeave;
        }

        #endregion

        #region Event

        private void Control_MouseLeave(object sender, MouseEventArgs e)
        {
            // Leaving the control's area calls Close on the element stored at attach time.
            cell?.Close();
        }

        #endregion
    }
}
