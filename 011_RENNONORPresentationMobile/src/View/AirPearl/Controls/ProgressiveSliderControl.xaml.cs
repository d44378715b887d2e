/*
 * Colors a row of dots to show a 0–1 Value. Left dots light up while Value is below their
 * threshold and right dots light up once Value passes theirs. Each change to Value repaints every
 * dot. Around the midpoint (0.44 to 0.55) neither side lights.
 */
using System.CodeDom.Compiler;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RENNONOR.Presentation.Mobile.Converters;

namespace RENNONOR.Presentation.Mobile.View.AirPearl.Controls
{
    public partial class ProgressiveSliderControl : ContentView
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(
            propertyName: nameof(Text),
            returnType: typeof(string),
            declaringType: typeof(ProgressiveSliderControl),
            defaultValue: null,
            defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// OneWay binding; the change callback repaints the dots.
        /// </summary>
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(
            propertyName: nameof(Value),
            returnType: typeof(double),
            declaringType: typeof(ProgressiveSliderControl),
            defaultValue: 0.0,
            defaultBindingMode: BindingMode.OneWay, propertyChanged: OnValuePropertyChanged);

        /// <summary>
        /// Field initializers run before the constructor, so these app resource keys must already
        /// exist.
        /// </summary>
        private Color _onColor = (Color)Application.Current.Resources["GrayOn"];
        private Color _offColor = (Color)Application.Current.Resources["GrayOff"];

        public ProgressiveSliderControl()
        {
            InitializeComponent();
            // Runs after InitializeComponent, which creates the dot views. It is needed because
            // the default 0.0 never raises the change callback.
            DrawAllDots();
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public double Value
        {
            get { return (double)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// Ignores oldValue and newValue and reads Value again for each dot.
        /// </summary>
        public static void OnValuePropertyChanged(BindableObject obj, object oldValue, object newValue)
        {
            var control = (ProgressiveSliderControl) obj;
            control.DrawAllDots();
        }

        /// <summary>
        /// With Value 0.3, the left dots at 0.33 and 0.44 are on and all others are off. With Value
        /// 0.7, the right dots at 0.55 and 0.66 are on.
        /// </summary>
        private void DrawAllDots()
        {
            DrawLeftDotColor(dot1, 0.01f);
            DrawLeftDotColor(dot2, 0.11f);
            DrawLeftDotColor(dot3, 0.22f);
            DrawLeftDotColor(dot4, 0.33f);
            DrawLeftDotColor(dot5, 0.44f);
            DrawRightDotColor(dot7, 0.55f);
            DrawRightDotColor(dot8, 0.66f);
            DrawRightDotColor(dot9, 0.77f);
            DrawRightDotColor(dot10, 0.88f);
            DrawRightDotColor(dot11, 0.99f);
        }

        /// <summary>
        /// A value equal to the threshold counts as off.
        /// </summary>
        private void DrawLeftDotColor(BoxView boxView, float maxValue)
        {
            if (Value < maxValue)
            {
                // Skips the assignment when the color is unchanged.
                if (boxView.Color == _onColor)
                    return;

                boxView.Color = _onColor;
            }
            else
            {
                if (boxView.Color == _offColor)
                    return;

                boxView.Color = _offColor;
            }
        }
        
        /// <summary>
        /// Uses a strict greater-than, so a value equal to the threshold leaves the dot off.
        /// </summary>
        private void DrawRightDotColor(BoxView boxView, float maxValue)
        {
            if (Value > maxValue)
            {
                if (boxView.Color == this._onColor)
                    return;

                boxView.Color = this._onColor;
            }
            else
            {
                if (boxView.Color == this._offColor)
                    return;

                boxView.Color = this._offColor;
            }
        }
    }
}
