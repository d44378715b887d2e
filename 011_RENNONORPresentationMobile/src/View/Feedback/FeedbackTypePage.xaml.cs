using Xamarin.Forms;

namespace RENNONOR.Presentation.Mobile.View.Feedback
{
    public partial class FeedbackTypePage : ContentPage
    {
        public FeedbackTypePage()
        {
            // The rows and the selection mark come from FeedbackTypesViewModel.PresetModeList.
            InitializeComponent();
        }
    }
}
