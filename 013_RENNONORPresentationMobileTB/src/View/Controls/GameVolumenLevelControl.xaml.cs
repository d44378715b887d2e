/*
 * A volume-level bar control exposes bindable properties for value, title, gradient and styles,
 * and redraws its level whenever Value changes. The change handler takes the second child of
 * plasmaMeterLayout, a BoxView, and re-adds it with relative constraints so it covers the empty
 * part of the bar to the right of the current level.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.PancakeView;
using SkiaSharp;

namespace RENNONOR.Presentation.Mobile.TB.View.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GameVolumenLevelControl : ContentView
    {
        public GameVolumenLevelControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Level as a fraction from 0 to 1. The default of -1 does not trigger ValueChangedHandler,
        /// so the bar keeps its XAML layout until a value is set.
        /// </summary>
        public float Value
        {
            get { return (float)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public GradientStopCollection GradientStops
        {
            get { return (GradientStopCollection)GetValue(GradientStopsProperty); }
            set { SetValue(GradientStopsProperty, value); }
        }

        public Style VolumenTitleStyle
        {
            get { return (Style)GetValue(VolumenTitleStyleProperty); }
            set { SetValue(VolumenTitleStyleProperty, value); }
        }
        public Style VolumenContainerStyle
        {
            get { return (Style)GetValue(VolumenContainerStyleProperty); }
            set { SetValue(VolumenContainerStyleProperty, value); }
        }

        public int VolumenBarHeight
        {
            get { return (int)GetValue(VolumenBarHeightProperty); }
            set { SetValue(VolumenBarHeightProperty, value); }
        }

        public static readonly BindableProperty ValueProperty =
   BindableProperty.Create(nameof(Value), typeof(float), typeof(GameVolumenLevelControl), -1f, BindingMode.TwoWay, null, ValueChangedHandler);

        public static readonly BindableProperty TitleProperty =
                                                BindableProperty.Create(nameof(Title), typeof(string), typeof(GameVolumenLevelControl), null, BindingMode.OneWay);

        public static readonly BindableProperty GradientStopsProperty =
                                                BindableProperty.Create(nameof(GradientStops), typeof(GradientStopCollection), typeof(GameVolumenLevelControl), null, BindingMode.TwoWay);

        public static readonly BindableProperty VolumenTitleStyleProperty =
                                                BindableProperty.Create(nameof(VolumenTitleStyle), typeof(Style), typeof(GameVolumenLevelControl), null, BindingMode.TwoWay);

        public static readonly BindableProperty VolumenContainerStyleProperty =
                                                BindableProperty.Create(nameof(VolumenContainerStyle), typeof(Style), typeof(GameVolumenLevelControl), null, BindingMode.TwoWay);
        public static readonly BindableProperty VolumenBarHeightProperty =
                                                BindableProperty.Create(nameof(VolumenBarHeight), typeof(int), typeof(GameVolumenLevelControl), null, BindingMode.TwoWay);

        /// <summary>
        /// The BoxView is removed and re-added because its position and size are set by constraints
        /// given in Children.Add. The lambdas capture the new percentage, so they are re-evaluated
        /// against the parent's current width at each layout pass.
        /// </summary>
        static void ValueChangedHandler(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (GameVolumenLevelControl)bindable;
            var volumePercent = (float)newValue;
            var volumeEmptyPercent = 1f - volumePercent;
            var early_view = (BoxView)control.plasmaMeterLayout.Children[1];
            control.plasmaMeterLayout.Children.RemoveAt(1);
            // When empty, the box covers the whole bar and rounds all corners. Otherwise only its
            // right corners are rounded, so it joins the filled part with a square left edge.
            early_view.CornerRadius = volumePercent <= 0 ? 5 : new CornerRadius(0, 5, 0, 5);
            // For example, at 0.3 with a 200-wide parent, X = 60 and width = 140 + 1 = 141. At 0,
            // X = -0.5 and width = 201. At 1, X = 200 and width = 0, so no covering box shows.
            control.plasmaMeterLayout.Children.Add(early_view,
                                                   Constraint.RelativeToParent((parent) => { return parent.Width * volumePercent - (volumePercent == 0 ? 0.5 : 0); }),
                                                   null,
                                                   Constraint.RelativeToParent((parent) => { return parent.Width * volumeEmptyPercent + (volumePercent == 1 ? 0 : 1); }),
                                                   null);
        }
    }
}
