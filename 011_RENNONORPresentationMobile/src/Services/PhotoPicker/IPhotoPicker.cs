using System.IO;
using System.Threading.Tasks;

namespace RENNONOR.Presentation.Mobile.Services.PhotoPicker
{
    /// <summary>
    /// Lets the user pick an image from the phone; implemented by the platform project.
    /// </summary>
    public interface IPhotoPicker
    {
        Task<Stream> GetImageStreamAsync(TaskCompletionSource<Stream> taskCompletionSource);
    }
}
