/*
 * Puts a connected product's Win32 audio back to the audio manager's defaults: playback volume and
 * mute, mic volume and mute, and sidetone volume and mute. Each value is read from the manager's
 * matching default getter and passed straight to its setter. The task fails without touching audio
 * when the 'product' input is missing or the product is not connected.
 */
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Workflows.Tasks;
using RENNONOR.Core.Utilities;
using Xamarin.Forms;

namespace RENNONOR.Core.Products.Atlas.Workflows.Tasks
{
    public class RestoreWin32AudioAudioDefaultsTask : WorkflowTask
    {
        protected override void StartExecution()
        {
            Logger.D();
            var product = (Product)FirstInputMatchingKey("product");

            if (product != null)
            {
                if (product.IsConnected == true)
                {
                    // The 'setting' input is cast and discarded; no step below uses it.
                    _ = (ProductSetting)FirstInputMatchingKey("setting");
                    var win32Audio = DependencyService.Get<IWin32AudioManager>();
                    try
                    {
                        // The setters run in this order, so an exception part way leaves the
                        // earlier values restored and the later ones as they were.
                        win32Audio.SetPlaybackVolume(win32Audio.GetDefaultPlaybackVolume());
                        win32Audio.SetPlaybackMuted(win32Audio.GetDefaultPlaybackMuted());
                        win32Audio.SetMicVolume(win32Audio.GetDefultMicVolume());
                        win32Audio.SetMicMuted(win32Audio.GetDefaultMicMuted());
                        win32Audio.SetSidetoneVolume(win32Audio.GetDefaultSidetoneVolume());
                        win32Audio.SetSidetoneMuted(win32Audio.GetDefaultSidetoneMuted());
                    }
                    catch (System.Exception exception)
                    {
                        var error = new Error(GetType().Name, Error.CODE.NONE, $"Failed with exception: {exception}.");
                        OnFailed(error, false);
                    }

                    OnFinished();
                }
                else
                {
                    var e = new Error(GetType().Name, Error.CODE.NONE, "Product not connected.");
                    OnFailed(e);
                }
            }
            else
            {
                var e = new Error(GetType().Name, Error.CODE.NONE, "No 'product' input.");
                OnFailed(e);
            }
        }

        /// <summary>
        /// Returns false without interrupting a restore in progress.
        /// </summary>
        protected override bool CancelExecution()
        {
            return false;
        }
    }
}
