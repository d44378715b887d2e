/*
 * Gives a CustomStackControl a WPF tooltip when its TooltipText is non-empty. The text goes into a
 * TextBox styled by the ToolTip_Label application resource, inside a ToolTip with zero padding and
 * margin. It runs only when a native control exists and a new element replaces no old one.
 */
#region Usings

using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Xamarin.Forms.Platform.WPF;
using RENNONOR.Presentation.Desktop.View.Controls;

#endregion

[assembly: Xamarin.Forms.ExportRenderer(typeof(RENNONOR.Presentation.Desktop.View.Controls.CustomStackControl), typeof(RENNONOR.App.WPF.Renderers.RENNONORCustomStackLayoutRenderer))]

namespace RENNONOR.App.WPF.Renderers
{
    public class RENNONORCustomStackLayoutRenderer : LayoutRenderer
    {
        #region Fields

        private CustomStackControl _stack;

        #endregion

        #region Override

        protected override void OnElementChanged(Xamarin.Forms.Platform.WPF.ElementChangedEventArgs<Xamarin.Forms.Layout> e)
        {
            base.OnElementChanged(e);

            if (Control == null) return;

            if (e.OldElement != null) return;

            if (e.NewElement == null) return;

            // A direct cast, so an element of any other type throws InvalidCastException.
            _stack = (CustomStackControl)e.NewElement;

            // With a null or empty TooltipText, no tooltip is assigned.
            if (!string.IsNullOrEmpty(_stack.TooltipText))
            {
                var textBox = new TextBox { Text = _stack.TooltipText, Style = (Style)Application.Current.Resources["ToolTip_Label"] };

                var tooltip = new ToolTip { Content = textBox, Padding = new Thickness(0), Margin = new Thickness(0) };

                Control.ToolTip = tooltip;
            }
        }

        #endregion
    }
}
