/*
 * Builds a WPF tooltip for a CustomGridControl whose TooltipText is non-empty, using a TextBox
 * styled by the ToolTip_Label resource inside a ToolTip with no padding or margin. Optional
 * settings from the element shape it: MaxWidth limits the text width, the offsets shift the popup,
 * and TooltipPlacement picks its position. A setting left at its neutral value (width zero or
 * less, offset zero, placement Bottom) leaves the WPF default in place. It runs only when a native
 * control exists and a new element replaces no old one.
 */
#region Usings

using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Xamarin.Forms.Platform.WPF;
using RENNONOR.Presentation.Desktop.View.Controls;

#endregion

[assembly: Xamarin.Forms.ExportRenderer(typeof(RENNONOR.Presentation.Desktop.View.Controls.CustomGridControl), typeof(RENNONOR.App.WPF.Renderers.RENNONORCustomGridRenderer))]

namespace RENNONOR.App.WPF.Renderers
{
    public class RENNONORCustomGridRenderer : LayoutRenderer
    {
        #region Fields

        private CustomGridControl _stack;

        #endregion

        #region Override

        protected override void OnElementChanged(Xamarin.Forms.Platform.WPF.ElementChangedEventArgs<Xamarin.Forms.Layout> e)
        {
            base.OnElementChanged(e);

            if (Control == null) return;

            if (e.OldElement != null) return;

            if (e.NewElement == null) return;

            _stack = (CustomGridControl)e.NewElement;

            if (!string.IsNullOrEmpty(_stack.TooltipText))
            {
                var textBox = new TextBox { Text = _stack.TooltipText, Style = (Style)Application.Current.Resources["ToolTip_Label"] };


                // A MaxWidth of zero or less leaves the TextBox at its default maximum width.
                if (_stack.MaxWidth > 0)
                    textBox.MaxWidth = _stack.MaxWidth;

                var tooltip = new ToolTip { Content = textBox, Padding = new Thickness(0), Margin = new Thickness(0) };

                if (_stack.TooltipHorizontalOffset != 0)
                    tooltip.HorizontalOffset = _stack.TooltipHorizontalOffset;

                if (_stack.TooltipVerticalOffset != 0)
                    tooltip.VerticalOffset = _stack.TooltipVerticalOffset;

                // Left and Right map to the same WPF modes and any other non-Bottom value becomes
                // Absolute; Bottom leaves Placement untouched.
                if (_stack.TooltipPlacement != CustomGridControl.TooltipPlacementMode.Bottom)
                    tooltip.Placement = _stack.TooltipPlacement switch {
                        CustomGridControl.TooltipPlacementMode.Left   => PlacementMode.Left,
                        CustomGridControl.TooltipPlacementMode.Right  => PlacementMode.Right,
                        _                                             => PlacementMode.Absolute
                    };

                Control.ToolTip = tooltip;
            }
        }

        #endregion
    }
}
