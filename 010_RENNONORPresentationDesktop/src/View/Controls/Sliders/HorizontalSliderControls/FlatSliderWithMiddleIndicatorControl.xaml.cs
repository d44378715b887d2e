/*
 * A Xamarin.Forms control that shows a numeric Value as a row of dots lit outward from the middle.
 * Setting Value, from code or through its two-way binding, calls OnValueChanged, which redraws
 * every dot through DrawAllDots and DrawDotColor. A dot gets the selected color when it lies
 * between the midpoint and Value, and the unselected color otherwise. Both colors are loaded from
 * application resources in the constructor, and a separate helper sets one opacity on all dots for
 * enabled, disabled or unavailable states.
 */
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Desktop.View.Controls.Sliders.HorizontalSliderControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FlatSliderWithMiddleIndicatorControl
    {
        #region attributes

        // Command
        public static readonly BindableProperty OnSliderValueChangedProperty =
            BindableProperty.Create(nameof(OnSliderValueChanged), typeof(ICommand), typeof(FlatSliderWithMiddleIndicatorControl));

        /// <summary>
        /// Two-way by default, so a bound view model receives Value changes, and each change
        /// redraws the dots.
        /// </summary>
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(double), typeof(FlatSliderWithMiddleIndicatorControl), defaultValue: 0.0d, defaultBindingMode: BindingMode.TwoWay, propertyChanged: OnValueChanged);

        public static readonly BindableProperty LocalMarginProperty = BindableProperty.Create(nameof(LocalMargin),
            typeof(Thickness), typeof(FlatSliderWithMiddleIndicatorControl), new Thickness(4, 0));

        /// <summary>
        /// These stay Color.Default only until the constructor loads them from resources.
        /// </summary>
        public Color DotSelectedColor = Color.Default;
        public Color DotUnselectedColor = Color.Default;

        /// <summary>
        /// Midpoint that splits the dots: dots above it are compared upward against Value, dots at
        /// or below it downward.
        /// </summary>
        private const double DEFAULT_VALUE = 0.5;
        #endregion

        #region Constructor
        public FlatSliderWithMiddleIndicatorControl()
        {
            // Must come first, since it creates the dot BoxViews that DrawAllDots colors.
            this.InitializeComponent();

            // These lookups and casts require Application.Current to be set and these resource
            // keys to hold Colors.
            DotSelectedColor = (Color)Application.Current.Resources["White72"];
            DotUnselectedColor = (Color)Application.Current.Resources["White29"];

            DrawAllDots();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Command routines
        /// </summary>
        public ICommand OnSliderValueChanged
        {
            get => (ICommand)this.GetValue(OnSliderValueChangedProperty);
            set => this.SetValue(OnSliderValueChangedProperty, value);
        }

        public double Value
        {
            get => (double)this.GetValue(ValueProperty);
            set => this.SetValue(ValueProperty, value);
        }

        private static void OnValueChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (FlatSliderWithMiddleIndicatorControl)bindable;
            // Trigger change
            control.DrawAllDots();
        }

        /// <summary>
        /// The default gives 4 on the left and right and 0 on the top and bottom.
        /// </summary>
        public Thickness LocalMargin
        {
            get => (Thickness)this.GetValue(LocalMarginProperty);
            set => this.SetValue(LocalMarginProperty, value);
        }
        #endregion

        #region Events
        private void DrawDotsIfEnabledState(bool isEnableState, bool isUnavailable = false)
        {
            // Unavailable wins over enabled: 0.7 if unavailable, otherwise 1 when enabled and 0.4
            // when not.
            var opacity = isUnavailable ? 0.7 : isEnableState ? 1 : 0.4;

            dot1.Opacity = opacity;
            dot2.Opacity = opacity;
            dot3.Opacity = opacity;
            dot4.Opacity = opacity;
            dot5.Opacity = opacity;
            dot6.Opacity = opacity;
            dot7.Opacity = opacity;
            dot8.Opacity = opacity;
            dot9.Opacity = opacity;
            dot10.Opacity = opacity;
            dot11.Opacity = opacity;
        }

        /// <summary>
        /// dot6 sits at the midpoint and is never recolored here, and dot11 uses 0.99. Example:
        /// Value 0.85 selects dot7 to dot9 (0.6 to 0.8) and leaves every other dot unselected,
        /// while Value 0.5 selects none.
        /// </summary>
        private void DrawAllDots()
        {
            DrawDotColor(dot1, 0.0f);
            DrawDotColor(dot2, 0.1f);
            DrawDotColor(dot3, 0.2f);
            DrawDotColor(dot4, 0.3f);
            DrawDotColor(dot5, 0.4f);
            DrawDotColor(dot7, 0.6f);
            DrawDotColor(dot8, 0.7f);
            DrawDotColor(dot9, 0.8f);
            DrawDotColor(dot10, 0.9f);
            DrawDotColor(dot11, 0.99f);
        }

        private void DrawDotColor(BoxView boxView, float dotValue)
        {
            // Example for the lower side with Value 0.3: dot4 (0.3) and dot5 (0.4) pass Value <=
            // dotValue and are selected, while dot1 to dot3 are not.
            if (dotValue > DEFAULT_VALUE)
            {
                if (Value >= dotValue)
                {
                    // Returning when the color already matches avoids reassigning Color on every
                    // redraw.
                    if (boxView.Color == DotSelectedColor) return;
                    boxView.Color = DotSelectedColor;
                }
                else
                {
                    if (boxView.Color == DotUnselectedColor) return;
                    boxView.Color = DotUnselectedColor;
                }
            }
            else
            {
                if (Value <= dotValue)
                {
                    if (boxView.Color == DotSelectedColor) return;
                    boxView.Color = DotSelectedColor;
                }
                else
                {
                    if (boxView.Color == DotUnselectedColor) return;
                    boxView.Color = DotUnselectedColor;
                }
            }
        }
        #endregion
    }
}
