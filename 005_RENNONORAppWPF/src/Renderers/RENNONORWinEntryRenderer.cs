/*
 * Renders RENNONOREntry on WPF. It adds an optional styled tooltip, applies the entry's background
 * colour, removes the border and draws a white caret. When OnlyNumbers is set, it limits typed
 * input to digits with at most one decimal point. OnElementChanged stores the entry and calls
 * UpdateValues, which subscribes the two input filters once per renderer. PreviewTextInput blocks
 * bad characters before they arrive, and TextChanged trims what a single typed chunk could not
 * rule out.
 */
using System;
using System.Windows.Controls;
using Xamarin.Forms.Platform.WPF;
using RENNONOR.Presentation.Desktop.View.Renderes;
using System.Windows.Input;
using System.Text.RegularExpressions;

[assembly: Xamarin.Forms.ExportRenderer(typeof(RENNONOR.Presentation.Desktop.View.Renderes.RENNONOREntry), typeof(RENNONOR.App.WPF.Renderers.RENNONORWinEntryRenderer))]

namespace RENNONOR.App.WPF.Renderers
{
    public class RENNONORWinEntryRenderer : EntryRenderer
    {
        private RENNONOREntry entry;
        private bool _eventIsRegistered;

        protected override void OnElementChanged(
            Xamarin.Forms.Platform.WPF.ElementChangedEventArgs<Xamarin.Forms.Entry> e)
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

            entry = (RENNONOREntry)e.NewElement;

            if (!string.IsNullOrEmpty(entry.TooltipText))
            {
                var textBox = new TextBox()
                {
                    Text = entry.TooltipText,
                    Style = (System.Windows.Style)System.Windows.Application.Current.Resources["ToolTip_Label"]
                };

                var tt = new System.Windows.Controls.ToolTip()
                {
                    Content = textBox,
                    Padding = new System.Windows.Thickness(0),
                    Margin = new System.Windows.Thickness(0),
                };

                Control.ToolTip = tt;
            }

            UpdateValues(Control, e.NewElement as RENNONOREntry);
        }
        
        /// <summary>
        /// Styling is applied on every call that reaches this point. The filter handlers are added
        /// only for OnlyNumbers entries, and only the first time.
        /// </summary>
        protected void UpdateValues(FormsTextBox control, RENNONOREntry entry)
        {
            if (control == null)
            {
                return;
            }

            control.Background = entry.BgroundColor.ToBrush();
            control.BorderThickness = new System.Windows.Thickness(0);
            control.CaretBrush = Xamarin.Forms.Color.White.ToBrush();

            if (!entry.OnlyNumbers)
            {
                return;
            }

            if (_eventIsRegistered)
            {
                return;
            }

            _eventIsRegistered = true;
            
            control.PreviewTextInput += Control_PreviewTextInput;
            control.TextChanged += Control_TextChanged;
        }

        private void Control_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(Control.Text))
            {
                return;
            }

            // A text made of a single point is cleared.
            if (Control.Text == ".")
            {
                Control.Text = string.Empty;
                return;
            }

            var lastChar = Control.Text.Substring(Control.Text.Length - 1);
            var previousChars = Control.Text.Substring(0, Control.Text.Length - 1);

            // Example: '1.2' plus a typed '.' gives '1.2.', which is cut back to '1.2'. Setting
            // Text raises TextChanged again, but the shortened text ends in '2', so the second
            // pass changes nothing.
            if (lastChar == "." && previousChars.Contains("."))
            { 
                Control.Text = previousChars;
            }
        }

        private void Control_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            Regex regex = new Regex(@"^\d*\.?\d*$");
            // Only the typed chunk is tested, not the resulting text. '7' and '.' pass and 'a' or
            // '-' are blocked, but a second '.' typed after '1.2' still passes.
            e.Handled = !regex.IsMatch(e.Text);
        }
    }
}
