/*
 * Battery-status view built on a StackLayout, with a title and a percentage for a left and a right
 * bar, all exposed as bindable properties so a page can set them through data binding. The
 * constructor loads the XAML layout that presents them.
 */
using RENNONOR.Presentation.Mobile.Localization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Mobile.View.Controls.BatteryStatus
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BatteryStatusControl : StackLayout
    {
        /// <summary>
        /// No default value is given, so the title reads as null until set.
        /// </summary>
        public static readonly BindableProperty TitleLeftBarProperty =
            BindableProperty.Create(nameof(TitleLeftBar), typeof(string), typeof(BatteryStatusControl));

        public string TitleLeftBar
        {
            get => (string)GetValue(TitleLeftBarProperty);
            set => SetValue(TitleLeftBarProperty, value);
        }

        public static readonly BindableProperty TitleRightBarProperty =
            BindableProperty.Create(nameof(TitleRightBar), typeof(string), typeof(BatteryStatusControl));

        public string TitleRightBar
        {
            get => (string)GetValue(TitleRightBarProperty);
            set => SetValue(TitleRightBarProperty, value);
        }

        /// <summary>
        /// The default of -1 applies until a binding or setter supplies a value, so an unset bar
        /// can be told apart from one at 0.
        /// </summary>
        public static readonly BindableProperty PercentageRightProperty =
           BindableProperty.Create(nameof(PercentageRight), typeof(double), typeof(BatteryStatusControl), double.Parse("-1"));

        public double PercentageRight
        {
            get => (double)GetValue(PercentageRightProperty);
            set => SetValue(PercentageRightProperty, value);
        }

        public static readonly BindableProperty PercentageLeftProperty =
            BindableProperty.Create(nameof(PercentageLeft), typeof(double), typeof(BatteryStatusControl), double.Parse("-1"));

        /// <summary>
        /// Uses the same -1 default as PercentageRight.
        /// </summary>
        public double PercentageLeft
        {
            get => (double)GetValue(PercentageLeftProperty);
            set => SetValue(PercentageLeftProperty, value);
        }

        public BatteryStatusControl()
        {
            // Builds the children declared in the XAML.
            InitializeComponent();
        }
    }
}
