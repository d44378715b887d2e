using System;
using System.Collections.Generic;
using System.IO;
using RENNONOR.Core.Network;
using RENNONOR.Core.Products.Halo.HaloP;
using RENNONOR.Core.Products.Halo.HaloX;

namespace RENNONOR.Core.Products.Halo.Workflows.Tasks.Update
{
    /// <summary>
    /// Downloads every firmware image of one Halo unit into a fresh folder under "pathDirectory"
    /// (RX or TX). The unit is the "secondaryDevice" input when there is one, otherwise "product".
    /// The unit's image map ("rxEndpointParameters" or "txEndpointParameters": image type to
    /// "extension&amp;storageType=...") gives one storage request per image, and each image is
    /// written as VTB_{type}_{pid}{extension}, the names CreateIniFileTask lists. Outputs the
    /// folder as "rxFWDirectory" or "txFWDirectory", and passes on the other side's folder and the
    /// secondary device it was given.
    /// </summary>
    public class DownloadImageTask : BaseDownload64FileTask
    {
        public override float ProgressWeight => 2;

        /// <summary>
        /// Up to five images of at most 60 s each.
        /// </summary>
        protected override double TimeoutInterval => 5 * 60000.0;

        private HaloProduct _unit;
        private bool _isRX;
        private string _directory;
        private Queue<KeyValuePair<string, string>> _pendingImages;
        private KeyValuePair<string, string> _currentImage;

        protected override void StartExecution()
        {
            Logger.D();
            base.StartExecution();

            _unit = (HaloProduct)FirstInputMatchingKey("secondaryDevice") ?? HaloProduct;
            _isRX = _unit is HaloXRXProduct || _unit is HaloPRXProduct;
            var images = (Dictionary<string, string>)FirstInputMatchingKey(_isRX ? "rxEndpointParameters" : "txEndpointParameters");
            var pathDirectory = (string)FirstInputMatchingKey("pathDirectory");

            // A folder left by an earlier update is emptied, so no stale image (or version.ini)
            // reaches the updater.
            _directory = Path.Combine(pathDirectory, _isRX ? WORKFLOW_KEY.RX : WORKFLOW_KEY.TX);
            if (Directory.Exists(_directory))
            {
                Directory.Delete(_directory, true);
            }
            Directory.CreateDirectory(_directory);

            _pendingImages = new Queue<KeyValuePair<string, string>>(images);
            DownloadNextImage();
        }

        protected override void OnDownloadComplete(byte[] buffer)
        {
            try
            {
                var extension = _currentImage.Value.Split('&')[0];
                var file = Path.Combine(_directory, $"VTB_{_currentImage.Key}_{(ushort)_unit.ProductIdentifier}{extension}");
                File.WriteAllBytes(file, buffer);
                Logger.I($"Wrote {buffer.Length} bytes to {file}");
            }
            catch (Exception e)
            {
                OnFailed(new Error(GetType().Name, Error.CODE.IO, e.Message), false);
                return;
            }

            DownloadNextImage();
        }

        private void DownloadNextImage()
        {
            if (_pendingImages.Count == 0)
            {
                Output[_isRX ? "rxFWDirectory" : "txFWDirectory"] = _directory;
                var otherDirectoryKey = _isRX ? "txFWDirectory" : "rxFWDirectory";
                if (InputContainsKey(otherDirectoryKey))
                {
                    Output[otherDirectoryKey] = FirstInputMatchingKey(otherDirectoryKey);
                }
                if (InputContainsKey("secondaryDevice"))
                {
                    Output["secondaryDevice"] = FirstInputMatchingKey("secondaryDevice");
                }
                OnFinished();
                return;
            }

            _currentImage = _pendingImages.Dequeue();
            var uri = new Uri(Constants.BASE_API_ENDPOINT_URI, $"storage?file={(ushort)_unit.ProductIdentifier}{_currentImage.Value}");
            Logger.I($"Downloading {_currentImage.Key}: {uri}");
            Download(uri, 60000);
        }
    }
}
