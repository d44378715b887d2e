/*
 * Wraps one screenshot's file path and turns it into an image source for display.
 */
using RENNONOR.Core.ViewModel;
using Xamarin.Forms;

namespace RENNONOR.Presentation.Mobile.ViewModel.FeedbackViewModel
{
    public class Screenshot : NotifyPropertyChanged
    {
        #region Attributes
        public string ScreenShootPath { get; set; }

        public ImageSource ScreenshotImageSource
        {
            get
            {
                // A new source is built from the current path on every read, and setting the path
                // raises no change notice.
                return ImageSource.FromFile(ScreenShootPath);
            }
        }
        #endregion
    }
}
