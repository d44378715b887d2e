/*
 * A reusable view with a bindable Title and a bindable fractional Value that resizes the second
 * child of plasmaMeterLayout whenever Value changes. The handler detaches that child and adds it
 * back with new position and width constraints, so the child covers the unfilled part of the bar
 * at the right edge.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.PancakeView;

namespace RENNONOR.View.S700v2.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GameVolumenLevelControl : ContentView
    {
        public GameVolumenLevelControl()
        {
            InitializeComponent();
        }

        public static readonly BindableProperty ValueProperty = BindableProperty.Create(
            nameof(Value),
            typeof(float),
            typeof(GameVolumenLevelControl),
            -1F,
            BindingMode.TwoWay,
            propertyChanged: ValueChangedHandler);

        public float Value
        {
            get => (float)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public static readonly BindableProperty TitleProperty = BindableProperty.Create(
          nameof(Title),
          typeof(string),
          typeof(GameVolumenLevelControl),
          null,
          BindingMode.TwoWay);

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }


        private static void ValueChangedHandler(BindableObject bindable, object oldValue, object newValue)
        {
            var me = (GameVolumenLevelControl)bindable;

            var batteryPercent = (float)newValue;
            // Example: a Value of 0.7 leaves 0.3 as the unfilled share.
            var batteryEmptyPercent = 1F - batteryPercent;

            #region Plasma

            var plasmaMeterView = (PancakeView)me.plasmaMeterLayout.Children[1];

            // Constraints are only set when a child is added, so the child is removed here and
            // added again below.
            me.plasmaMeterLayout.Children.RemoveAt(1);

            // With no fill, all four corners are rounded. Otherwise only the right-hand corners
            // are rounded.
            plasmaMeterView.CornerRadius = (batteryPercent <= 0) ? new CornerRadius(5) : new CornerRadius(0, 5, 0, 5);

            // Example: parent width 200 and Value 0.7 give x = 140 and width = 60.
            me.plasmaMeterLayout.Children.Add(plasmaMeterView,
                               Constraint.RelativeToParent((parent) => { return parent.Width * batteryPercent; }),
                               null,
                               Constraint.RelativeToParent((parent) => { return parent.Width * batteryEmptyPercent; }),
                               null);
            #endregion Fin Plasma
        }
    }
}
