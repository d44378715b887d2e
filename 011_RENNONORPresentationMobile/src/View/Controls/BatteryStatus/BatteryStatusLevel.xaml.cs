/*
 * Displays a title, a percentage label and a gradient bar whose colours follow the percentage
 * value. The class's code only stores Title, the two Style properties and the colour properties;
 * just Percentage has a change callback, and that callback does all the work on the bar. When
 * Percentage changes, the callback copies the four background colours to progressBar, writes the
 * label text and the fill fraction, and then picks the red, yellow or green colour triple. Colours
 * are read only at that moment, so they must be set before Percentage for them to appear.
 */
using System;
using System.Drawing;
using Xamarin.Forms;
using RENNONOR.Core;
using Color = Xamarin.Forms.Color;
using Style = Xamarin.Forms.Style;

namespace RENNONOR.Presentation.Mobile.View.Controls.BatteryStatus
{
    public partial class BatteryStatusLevel : StackLayout
    {
        /// <summary>
        /// Control that shows Title, the Percentage as text and a gradient bar. Every property but
        /// Percentage is declared TwoWay, so a host binding can receive values written back by the
        /// control; Percentage is OneWay, as a write-back would replace the host's one-way binding.
        /// </summary>
        public static readonly BindableProperty TitleProperty = BindableProperty.Create("Title"
            , typeof(string)
            , typeof(BatteryStatusLevel)
            , default(string)
            , BindingMode.TwoWay);

        /// <summary>
        /// OnPercentagePropertyChanged is the only change callback in this class, so changing any
        /// colour later does not repaint the bar until Percentage changes again. Setting Percentage
        /// to the value it already holds does not raise the callback either.
        /// </summary>
        public static readonly BindableProperty PercentageProperty = BindableProperty.Create("Percentage"
            , typeof(double)
            , typeof(BatteryStatusLevel)
            , null
            , BindingMode.OneWay
            , null
            , OnPercentagePropertyChanged);

        public static readonly BindableProperty TitleStyleProperty = BindableProperty.Create("TitleStyle"
            , typeof(Style)
            , typeof(BatteryStatusLevel)
            , default(Style)
            , BindingMode.TwoWay);

        public static readonly BindableProperty PercentageStyleProperty = BindableProperty.Create("PercentageStyle"
            , typeof(Style)
            , typeof(BatteryStatusLevel)
            , default(Style)
            , BindingMode.TwoWay);

        /// <summary>
        /// This colour and the next three are copied into progressBar's background properties on
        /// each Percentage change. A colour left unset is copied as Color.Default.
        /// </summary>
        public static readonly BindableProperty BarBackgroundColorProperty = BindableProperty.Create("BarBackgroundColor"
            , typeof(Color)
            , typeof(BatteryStatusLevel)
            , Color.Default
            , BindingMode.TwoWay);

        public static readonly BindableProperty InputBackgroundStartColorProperty = BindableProperty.Create("InputBackgroundStartColor"
            , typeof(Color)
            , typeof(BatteryStatusLevel)
            , Color.Default
            , BindingMode.TwoWay);

        public static readonly BindableProperty BarBackgroundMiddleColorProperty = BindableProperty.Create("BarBackgroundMiddleColor"
            , typeof(Color)
            , typeof(BatteryStatusLevel)
            , Color.Default
            , BindingMode.TwoWay);

        public static readonly BindableProperty BarBackgroundEndColorProperty = BindableProperty.Create("BarBackgroundEndColor"
            , typeof(Color)
            , typeof(BatteryStatusLevel)
            , Color.Default
            , BindingMode.TwoWay);

        /// <summary>
        /// The nine colours from here on form three start, middle and end triples, one for each
        /// band chosen in OnPercentagePropertyChanged. Each triple is read only when the value
        /// falls into its band.
        /// </summary>
        public static readonly BindableProperty PrimaryRedColorProperty = BindableProperty.Create("PrimaryRedColor"
            , typeof(Color)
            , typeof(BatteryStatusLevel)
            , Color.Default
            , BindingMode.TwoWay);

        public static readonly BindableProperty MiddleRedColorProperty = BindableProperty.Create("MiddleRedColor"
            , typeof(Color)
            , typeof(BatteryStatusLevel)
            , Color.Default
            , BindingMode.TwoWay);

        public static readonly BindableProperty SecondaryRedColorProperty = BindableProperty.Create("SecondaryRedColor"
            , typeof(Color)
            , typeof(BatteryStatusLevel)
            , Color.Default
            , BindingMode.TwoWay);

        public static readonly BindableProperty PrimaryYellowColorProperty = BindableProperty.Create("PrimaryYellowColor"
            , typeof(Color)
            , typeof(BatteryStatusLevel)
            , Color.Default
            , BindingMode.TwoWay);

        public static readonly BindableProperty MiddleYellowColorProperty = BindableProperty.Create("MiddleYellowColor"
            , typeof(Color)
            , typeof(BatteryStatusLevel)
            , Color.Default
            , BindingMode.TwoWay);

        public static readonly BindableProperty SecondaryYellowColorProperty = BindableProperty.Create("SecondaryYellowColor"
            , typeof(Color)
            , typeof(BatteryStatusLevel)
            , Color.Default
            , BindingMode.TwoWay);

        public static readonly BindableProperty PrimaryGreenColorProperty = BindableProperty.Create("PrimaryGreenColor"
            , typeof(Color)
            , typeof(BatteryStatusLevel)
            , Color.Default
            , BindingMode.TwoWay);

        public static readonly BindableProperty MiddleGreenColorProperty = BindableProperty.Create("MiddleGreenColor"
            , typeof(Color)
            , typeof(BatteryStatusLevel)
            , Color.Default
            , BindingMode.TwoWay);

        public static readonly BindableProperty SecondaryGreenColorProperty = BindableProperty.Create("SecondaryGreenColor"
            , typeof(Color)
            , typeof(BatteryStatusLevel)
            , Color.Default
            , BindingMode.TwoWay);

        public string Title
        {
            get => (string) GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        /// <summary>
        /// The callback treats this as a value from 0 to 100. Negative values leave the control
        /// untouched, while the stored property still holds the negative number.
        /// </summary>
        public double Percentage
        {
            get => (double) GetValue(PercentageProperty);
            set => SetValue(PercentageProperty, value);
        }

        public Style TitleStyle
        {
            get => (Style)GetValue(TitleStyleProperty);
            set => SetValue(TitleStyleProperty, value);
        }

        public Style PercentageStyle
        {
            get => (Style)GetValue(PercentageStyleProperty);
            set => SetValue(PercentageStyleProperty, value);
        }


        public Color BarBackgroundColor
        {
            get => (Color) GetValue(BarBackgroundColorProperty);
            set => SetValue(BarBackgroundColorProperty, value);
        }


        public Color InputBackgroundStartColor
        {
            get => (Color) GetValue(InputBackgroundStartColorProperty);
            set => SetValue(InputBackgroundStartColorProperty, value);
        }

        public Color BarBackgroundMiddleColor
        {
            get => (Color) GetValue(BarBackgroundMiddleColorProperty);
            set => SetValue(BarBackgroundMiddleColorProperty, value);
        }

        public Color BarBackgroundEndColor
        {
            get => (Color) GetValue(BarBackgroundEndColorProperty);
            set => SetValue(BarBackgroundEndColorProperty, value);
        }

        public Color PrimaryRedColor
        {
            get => (Color)GetValue(PrimaryRedColorProperty);
            set => SetValue(PrimaryRedColorProperty, value);
        }

        public Color MiddleRedColor
        {
            get => (Color)GetValue(MiddleRedColorProperty);
            set => SetValue(MiddleRedColorProperty, value);
        }

        public Color SecondaryRedColor
        {
            get => (Color)GetValue(SecondaryRedColorProperty);
            set => SetValue(SecondaryRedColorProperty, value);
        }

        public Color PrimaryYellowColor
        {
            get => (Color)GetValue(PrimaryYellowColorProperty);
            set => SetValue(PrimaryYellowColorProperty, value);
        }

        public Color MiddleYellowColor
        {
            get => (Color)GetValue(MiddleYellowColorProperty);
            set => SetValue(MiddleYellowColorProperty, value);
        }

        public Color SecondaryYellowColor
        {
            get => (Color)GetValue(SecondaryYellowColorProperty);
            set => SetValue(SecondaryYellowColorProperty, value);
        }

        public Color PrimaryGreenColor
        {
            get => (Color)GetValue(PrimaryGreenColorProperty);
            set => SetValue(PrimaryGreenColorProperty, value);
        }

        public Color MiddleGreenColor
        {
            get => (Color)GetValue(MiddleGreenColorProperty);
            set => SetValue(MiddleGreenColorProperty, value);
        }

        public Color SecondaryGreenColor
        {
            get => (Color)GetValue(SecondaryGreenColorProperty);
            set => SetValue(SecondaryGreenColorProperty, value);
        }

        /// <summary>
        /// InitializeComponent loads the XAML layout that provides progressBar and PercentageLbl,
        /// which the change callback writes to.
        /// </summary>
        public BatteryStatusLevel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Static callback that receives the new Percentage value and updates the control's child
        /// elements. All of its work sits inside one try block, so any exception is logged and the
        /// steps already done stay applied.
        /// </summary>
        private static void OnPercentagePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            try
            {

                // Negative values return before anything is touched.
                if ((double) newValue < 0)
                {
                    return;
                }

                // The callback is registered only on PercentageProperty owned by this type, so
                // bindable is this control.
                var control = (BatteryStatusLevel) bindable;

                // The background colours are copied before the band is chosen, so a value that
                // matches no band, such as NaN, still refreshes the background. NaN passes the
                // negative check because NaN < 0 is false.
                control.progressBar.BarBackgroundColor = control.BarBackgroundColor;
                control.progressBar.GradientStartBgColor = control.InputBackgroundStartColor;
                control.progressBar.GradientMiddleBgColor = control.BarBackgroundMiddleColor;
                control.progressBar.GradientEndBgColor = control.BarBackgroundEndColor;

                var percentage = (double) newValue;
                // The bar takes a fraction rather than a percentage, so 45 becomes 0.45 here.
                var factor = percentage / 100;

                if (percentage >= 0)
                {
                    // String interpolation formats the number with the current culture, so 45.5
                    // shows as "45.5%" or "45,5%" depending on the device settings. No rounding is
                    // applied.
                    control.PercentageLbl.Text = $"{percentage}%";
                    control.progressBar.Percentage = (float)factor;

                    // Bands are 0 to 20 red, above 20 to 70 yellow and above 70 to 100 green.
                    // Values above 100 still set the label and fill (150 gives 1.5) but match no
                    // band, so the gradient keeps its previous colours.
                    if (percentage >= 0 && percentage <= 20) // red
                    {
                        control.progressBar.GradientStartColor = control.PrimaryRedColor;
                        control.progressBar.GradientMiddleColor = control.MiddleRedColor;
                        control.progressBar.GradientEndColor = control.SecondaryRedColor;
                    }

                    if (percentage > 20 && percentage <= 70) // yellow
                    {                        
                        control.progressBar.GradientStartColor = control.PrimaryYellowColor;
                        control.progressBar.GradientMiddleColor = control.MiddleYellowColor;
                        control.progressBar.GradientEndColor = control.SecondaryYellowColor;
                    }

                    if (percentage > 70 && percentage <= 100) // green
                    {
                        control.progressBar.GradientStartColor = control.PrimaryGreenColor;
                        control.progressBar.GradientMiddleColor = control.MiddleGreenColor;
                        control.progressBar.GradientEndColor = control.SecondaryGreenColor;
                    }
                }

            }
            catch (Exception e)
            {
                // The exception is only logged and never rethrown, so a failed update leaves the
                // bar partly updated rather than failing the property set.
                Logger.E($"OnPercentagePropertyChanged: {e}");
            }           
        }

        /// <summary>
        /// Looks up a colour in the application-wide resource dictionary by key.
        /// </summary>
        private static Color GetColorFromResources(string key)
        {
            // A missing key yields Color.Default, so GetColorFromResources("x") without an "x"
            // entry returns Color.Default. A key that exists but holds a value that is not a Color
            // makes the cast throw. The lookup also needs Application.Current to be set.
            return !Application.Current.Resources.ContainsKey(key) ? Color.Default : (Color)Application.Current.Resources[key];
        }
    }
}
