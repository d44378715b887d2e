using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Desktop.View.Controls.LogoAnimationControl
{
    /// <summary>
    /// The app's text logo; while StartAnimation is true it pulses (fades out and back in) to show
    /// that something is in progress.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TextLogoAnimation : ContentView
    {
        private const string PULSE_ANIMATION = "TextLogoPulse";
        private const uint PULSE_LENGTH = 1600;

        public static readonly BindableProperty StartAnimationProperty = BindableProperty.Create(propertyName: nameof(StartAnimation),
                                                                                        declaringType: typeof(TextLogoAnimation),
                                                                                        returnType: typeof(bool),
                                                                                        defaultValue: false,
                                                                                        defaultBindingMode: BindingMode.OneWay,
                                                                                        propertyChanged: OnStartAnimationChanged);

        public bool StartAnimation
        {
            get => (bool)GetValue(StartAnimationProperty);
            set => SetValue(StartAnimationProperty, value);
        }

        public TextLogoAnimation()
        {
            InitializeComponent();
        }

        static void OnStartAnimationChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is TextLogoAnimation control)
            {
                if ((bool)newValue)
                {
                    control.Pulse();
                }
                else
                {
                    control.AbortAnimation(PULSE_ANIMATION);
                    control.logoLabel.Opacity = 1;
                }
            }
        }

        /// <summary>
        /// One pulse fades to 30% and back; it repeats for as long as StartAnimation stays true.
        /// </summary>
        private void Pulse()
        {
            var pulse = new Animation
            {
                { 0, 0.5, new Animation(opacity => logoLabel.Opacity = opacity, 1, 0.3, Easing.SinInOut) },
                { 0.5, 1, new Animation(opacity => logoLabel.Opacity = opacity, 0.3, 1, Easing.SinInOut) }
            };

            pulse.Commit(this, PULSE_ANIMATION, length: PULSE_LENGTH, repeat: () => StartAnimation);
        }
    }
}
