using System;
using System.IO;
using RENNONOR.Core.Network;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Workflows.Tasks;
using Xamarin.Forms;

namespace RENNONOR.Core.Products.Workflows.AppVersion.Tasks
{
    /// <summary>
    /// Downloads the desktop app installer for the "platform" input from the backend's storage
    /// (named by the platform the app-version endpoints take, e.g. "Windows") and writes it to a
    /// temporary file, output as "fullPath". An unnamed platform fails the task terminally.
    /// </summary>
    public class DownloadSWInstallerTask : DownloadBase64FileTask
    {
        private string _fileName;

        public override float ProgressWeight => 2;

        protected override double TimeoutInterval => 5 * 60000.0; // the installer is larger than a firmware image

        protected override void StartExecution()
        {
            Logger.D();
            var platform = ViewModel.Utilities.Utilities.LocalizedName((NATIVE_PLATFORM)FirstInputMatchingKey("platform"));
            if (string.IsNullOrEmpty(platform))
            {
                OnFailed(new Error(GetType().Name, Error.CODE.UNKNOWN, "Platform can't be empty!"), true);
                return;
            }

            _fileName = $"AudioHub_{platform}.exe";
            var uri = new Uri(Constants.BASE_API_ENDPOINT_URI, $"storage?file={_fileName}&storageType=Application");
            Logger.I($"Downloading installer: {uri}");
            Download(uri, 5 * 60000);
        }

        protected override void OnDownloadComplete(byte[] buffer)
        {
            try
            {
                var fullPath = DependencyService.Get<IFilesystemManager>().TemporaryFilePath(_fileName);
                File.WriteAllBytes(fullPath, buffer);
                Logger.I($"Wrote {buffer.Length} bytes to {fullPath}");
                Output["fullPath"] = fullPath;
            }
            catch (Exception e)
            {
                OnFailed(new Error(GetType().Name, Error.CODE.IO, e.Message), false);
                return;
            }

            OnFinished();
        }
    }
}
