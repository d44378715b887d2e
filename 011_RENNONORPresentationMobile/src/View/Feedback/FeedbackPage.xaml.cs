using Xamarin.Forms;
using RENNONOR.Presentation.Mobile.ViewModel.FeedbackViewModel;

namespace RENNONOR.Presentation.Mobile.View.Feedback
{
    public partial class FeedbackPage : ContentPage
    {
        FeedbackViewModel ViewModel => BindingContext as FeedbackViewModel;

        public FeedbackPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The view model is shared and this page is cached, and BackCommand clears the view
        /// model's screenshot callback, so the callback is handed over again on every appearance.
        /// The view model's OnDisappearing is not called: it subscribes to the type picked on
        /// FeedbackTypePage only once, in its constructor, and the page disappears exactly when
        /// that page is pushed over it.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();

            var viewModel = ViewModel;
            if (viewModel == null)
            {
                return;
            }

            viewModel.ShowListScreenshotsAction = ShowListScreenshots;
            ShowListScreenshots(viewModel.ScreenshootList != null && viewModel.ScreenshootList.Count > 0);
            viewModel.OnAppearing();
        }

        void ShowListScreenshots(bool isVisible)
        {
            screenshotsView.IsVisible = isVisible;
        }
    }
}
