/*
 * Uploads a byte array to Dropbox with the given access token and reports success as a bool; any
 * exception is logged and gives false.
 */
using System;
using System.IO;
using Dropbox.Api;
using Dropbox.Api.Files;
using System.Threading.Tasks;
using RENNONOR.Core;

namespace RENNONOR.Presentation.Mobile.Services.Dropbox
{
    public class DropboxManager : IDropbox
    {
        public async Task<bool> UploadFileToDropbox(string filename, string token, string pathname, byte[] data)
        {
            try
            {
                using (var mem = new MemoryStream(data))
                {
                    using (var dbx = new DropboxClient(token))
                    {
                        var platform = GlobalState.Instance.PlatformInfo.Platform;
                        // pathname is a format string that takes filename as {0}: "/logs/{0}" with
                        // "a.txt" uploads to "/logs/a.txt".
                        var response = await dbx.Files.UploadAsync(new UploadArg(string.Format(pathname, filename)), mem);
                        return response != null;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.E(string.Format("Upload to dropbox fail: {0}", e));
                return false;
            }
        }
    }
}
