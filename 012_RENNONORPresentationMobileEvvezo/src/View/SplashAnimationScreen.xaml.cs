using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RENNONOR.Presentation.Mobile.Evvezo.ViewModel.SplashAnimation;

namespace RENNONOR.Presentation.Mobile.Evvezo.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SplashAnimationScreen : ContentPage
    {
        /// <summary>
        /// Length of the fade-in of the app name, in milliseconds.
        /// </summary>
        private const uint ANIMATION_LENGTH = 1500;

        public SplashAnimationScreen()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The animation starts when the splash is shown; when it has run, the view model moves on
        /// to the landing page.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            await AppNameLabel.FadeTo(1, ANIMATION_LENGTH, Easing.CubicIn);

            await ((SplashAnimationViewModel)BindingContext).AnimationFinished();
        }
    }
}
