// Stand-in for Xamarin.Forms.Platform.WPF (not served): the renderer base classes the WPF host's
// renderers derive from. A renderer gets its element through SetElement, creates its WPF control
// (the native type below) and hears of the element's property changes.
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Xamarin.Forms.Platform.WPF
{
    public class VisualElementRenderer<TElement, TNativeElement>
        where TElement : VisualElement
        where TNativeElement : FrameworkElement, new()
    {
        public TElement Element { get; private set; }

        public TNativeElement Control { get; private set; }

        public void SetElement(TElement element)
        {
            var oldElement = Element;
            if (oldElement != null)
                oldElement.PropertyChanged -= OnElementPropertyChanged;
            Element = element;
            if (element != null)
            {
                if (Control == null)
                    Control = new TNativeElement();
                element.PropertyChanged += OnElementPropertyChanged;
            }
            OnElementChanged(new ElementChangedEventArgs<TElement>(oldElement, element));
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<TElement> e)
        {
            UpdateNativeWidget();
        }

        protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateNativeWidget();
        }

        /// <summary>
        /// Brings the control up to date with the element.
        /// </summary>
        protected virtual void UpdateNativeWidget()
        {
            if (Element == null || Control == null)
                return;
            Control.IsEnabled = Element.IsEnabled;
            Control.Opacity = Element.Opacity;
        }

        /// <summary>
        /// The element's page came into view, or went out of it.
        /// </summary>
        protected virtual void Appearing()
        {
        }

        protected virtual void Disappearing()
        {
        }
    }

    public class ViewRenderer<TElement, TNativeElement> : VisualElementRenderer<TElement, TNativeElement>
        where TElement : View
        where TNativeElement : FrameworkElement, new()
    {
    }

    public class ButtonRenderer : ViewRenderer<Xamarin.Forms.Button, FormsButton> { }

    public class ImageButtonRenderer : ViewRenderer<Xamarin.Forms.ImageButton, FormsButton> { }

    public class LabelRenderer : ViewRenderer<Xamarin.Forms.Label, TextBlock> { }

    public class LayoutRenderer : ViewRenderer<Xamarin.Forms.Layout, FormsPanel> { }

    public class SliderRenderer : ViewRenderer<Xamarin.Forms.Slider, System.Windows.Controls.Slider> { }

    public class BoxViewRenderer : ViewRenderer<Xamarin.Forms.BoxView, Border> { }

    public class ImageRenderer : ViewRenderer<Xamarin.Forms.Image, System.Windows.Controls.Image> { }

    public class EntryRenderer : ViewRenderer<Xamarin.Forms.Entry, FormsTextBox> { }

    public class EditorRenderer : ViewRenderer<Xamarin.Forms.Editor, FormsTextBox> { }

    public class FrameRenderer : ViewRenderer<Xamarin.Forms.Frame, Border> { }

    public class ProgressBarRenderer : ViewRenderer<Xamarin.Forms.ProgressBar, System.Windows.Controls.ProgressBar> { }
}
