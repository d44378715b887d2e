using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Desktop.View.Controls.HeadsetWaveAnimationControl
{
    /// <summary>
    /// A headset with waves around it; while StartAnimation is true the waves spread out from the
    /// headset one after the other, as if it were calling.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HeadsetWaveAnimation : ContentView
    {
        private const string WAVE_ANIMATION = "HeadsetWave";
        private const uint WAVE_LENGTH = 2400;

        public static readonly BindableProperty StartAnimationProperty = BindableProperty.Create(propertyName: nameof(StartAnimation),
                                                                                        declaringType: typeof(HeadsetWaveAnimation),
                                                                                        returnType: typeof(bool),
                                                                                        defaultValue: false,
                                                                                        defaultBindingMode: BindingMode.OneWay,
                                                                                        propertyChanged: OnStartAnimationChanged);

        public bool StartAnimation
        {
            get => (bool)GetValue(StartAnimationProperty);
            set => SetValue(StartAnimationProperty, value);
        }

        public HeadsetWaveAnimation()
        {
            InitializeComponent();
        }

        static void OnStartAnimationChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is HeadsetWaveAnimation control)
            {
                if ((bool)newValue)
                {
                    control.Waves();
                }
                else
                {
                    control.AbortAnimation(WAVE_ANIMATION);
                    control.innerWave.Opacity = control.middleWave.Opacity = control.outerWave.Opacity = 0;
                }
            }
        }

        /// <summary>
        /// Each wave fades in and then out, the inner one first and the others a quarter cycle
        /// later each; the cycle repeats for as long as StartAnimation stays true.
        /// </summary>
        private void Waves()
        {
            var waves = new Animation
            {
                { 0, 0.5, new Animation(opacity => innerWave.Opacity = opacity, 0, 1) },
                { 0.5, 0.75, new Animation(opacity => innerWave.Opacity = opacity, 1, 0) },
                { 0.25, 0.625, new Animation(opacity => middleWave.Opacity = opacity, 0, 1) },
                { 0.625, 0.875, new Animation(opacity => middleWave.Opacity = opacity, 1, 0) },
                { 0.5, 0.75, new Animation(opacity => outerWave.Opacity = opacity, 0, 1) },
                { 0.75, 1, new Animation(opacity => outerWave.Opacity = opacity, 1, 0) }
            };

            waves.Commit(this, WAVE_ANIMATION, length: WAVE_LENGTH, repeat: () => StartAnimation);
        }
    }
}
