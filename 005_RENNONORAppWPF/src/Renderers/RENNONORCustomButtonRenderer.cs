/*
 * Gives a CustomButton a WPF tooltip when its TooltipText is non-empty. The text goes into a
 * TextBox styled by the ToolTip_Label application resource, inside a ToolTip with zero padding and
 * margin. It runs only when a native control exists and a new element replaces no old one.
 */
#region Usings

using System.Windows;
using System.Windows.Controls;
using Xamarin.Forms.Platform.WPF;
using RENNONOR.Presentation.Desktop.View.Controls.ButtonControls;

#endregion

[assembly: Xamarin.Forms.ExportRenderer(typeof(RENNONOR.Presentation.Desktop.View.Controls.ButtonControls.CustomButton), typeof(RENNONOR.App.WPF.Renderers.RENNONORCustomButtonRenderer))]

namespace RENNONOR.App.WPF.Renderers
{
    public class RENNONORCustomButtonRenderer : ButtonRenderer
    {
        #region Fields

        private CustomButton _button;

        #endregion

        #region Override

        protected override void OnElementChanged(Xamarin.Forms.Platform.WPF.ElementChangedEventArgs<Xamarin.Forms.Button> e)
        {
            base.OnElementChanged(e);

            if (Control == null) return;

            if (e.OldElement != null) return;

            if (e.NewElement == null) return;

            // A direct cast, so an element of any other type throws InvalidCastException.
            _button = (CustomButton)e.NewElement;

            // With a null or empty TooltipText, no tooltip is assigned here.
            if (!string.IsNullOrEmpty(_button.TooltipText))
            {
                var textBox = new TextBox { Text = _button.TooltipText, Style = (Style)Application.Current.Resources["ToolTip_Label"] };

                var tooltip = new ToolTip { Content = textBox, Padding = new Thickness(0), Margin = new Thickness(0) };

                Control.ToolTip = tooltip;
            }
        }

        #endregion
    }
}
