using System.Windows.Controls;
using Xamarin.Forms.Platform.WPF;
using RENNONOR.Presentation.Desktop.View.Renderes;

[assembly: Xamarin.Forms.ExportRenderer(typeof(RENNONOR.Presentation.Desktop.View.Renderes.RENNONOREditor), typeof(RENNONOR.App.WPF.Renderers.RENNONORWinEditorRenderer))]

namespace RENNONOR.App.WPF.Renderers
{
    public class RENNONORWinEditorRenderer : EditorRenderer
    {
        protected override void OnElementChanged(Xamarin.Forms.Platform.WPF.ElementChangedEventArgs<Xamarin.Forms.Editor> e)
        {
            base.OnElementChanged(e);

            // Here is where all the Custom Properties are set, with the information set in the XAML file
            UpdateValues(Control, e.NewElement as RENNONOREditor);
        }
        
        /// <summary>
        /// The element must be a RENNONOREditor. Any other Editor yields null here, and then
        /// nothing is applied.
        /// </summary>
        protected void UpdateValues(FormsTextBox control, RENNONOREditor editor)
        {
            if (control == null || editor == null)
            {
                return;
            }

            control.Background = editor.BgroundColor.ToBrush();
            control.BorderThickness = new System.Windows.Thickness(0);
            control.CaretBrush = Xamarin.Forms.Color.White.ToBrush();
            // No horizontal scrolling; the vertical bar appears only when the text overflows.
            control.HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled;
            control.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
        }
    }
}
