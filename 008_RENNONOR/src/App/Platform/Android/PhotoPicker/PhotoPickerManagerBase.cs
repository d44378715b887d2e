/*
 * Opens the system chooser for picking an image and returns a task tied to a completion source.
 */
using Android.App;
using Android.Content;
using System.IO;
using System.Threading.Tasks;
using RENNONOR.Presentation.Mobile.Services.PhotoPicker;

namespace RENNONOR.App.Platform.Android.PhotoPicker
{
    public class PhotoPickerManagerBase : IPhotoPicker
    {
        private string _imageRegex = "image/*";

        private string _pickerText = "Select Picture";

        public const int PICKERIMAGE_ID = 666;

        public virtual Task<Stream> GetImageStreamAsync(TaskCompletionSource<Stream> taskCompletionSource)
        {
            // The chooser starts with request code PICKERIMAGE_ID so its result can be matched.
            // This method never completes the task itself; the task finishes only when the holder
            // of the source sets its result.
            var intent = new Intent();
            intent.SetType(_imageRegex);
            intent.SetAction(Intent.ActionGetContent);
            ((Activity)Xamarin.Essentials.Platform.CurrentActivity).StartActivityForResult(Intent.CreateChooser(intent, _pickerText), PICKERIMAGE_ID);

            // The returned task belongs to the source passed in, or to one created here if none was given.
            taskCompletionSource = taskCompletionSource ?? new TaskCompletionSource<Stream>();
            return taskCompletionSource.Task;
        }
    }
}
