/*
 * Serves IPhotoPicker by handing the caller's TaskCompletionSource straight to the base picker and
 * returning its Stream task unchanged.
 */
using RENNONOR.Presentation.Mobile.Services.PhotoPicker;
using RENNONOR.App.Platform.Android.PhotoPicker;
using System.IO;
using System.Threading.Tasks;

namespace RENNONOR.App.TB.Android.PhotoPicker
{
    public class PhotoPickerManager : PhotoPickerManagerBase, IPhotoPicker
    {
        public override Task<Stream> GetImageStreamAsync(TaskCompletionSource<Stream> taskCompletionSource) => base.GetImageStreamAsync(taskCompletionSource);
    }
}
