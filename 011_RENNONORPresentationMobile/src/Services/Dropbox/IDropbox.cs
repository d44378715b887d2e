using System.Threading.Tasks;

namespace RENNONOR.Presentation.Mobile.Services.Dropbox
{
    public interface IDropbox
    {
        /// <summary>
        /// Uploads data as filename into the Dropbox folder pathname (a format string taking the file
        /// name as {0}). True when Dropbox took the file.
        /// </summary>
        Task<bool> UploadFileToDropbox(string filename, string token, string pathname, byte[] data);
    }
}
