/*
 * Reads the current Win32 audio state of a connected product and publishes it as product settings.
 * StartExecution takes the 'product' input, picks the USB device configuration from the endpoint
 * type that matches the product, and attaches the Win32 audio manager to that vendor and product
 * id. It then reads playback volume and mute, sidetone mute and volume, and mic mute and volume
 * into a set. That set is stored as 'win32Settings', and its union with any upstream 'settings'
 * input is stored as 'settings' before the task finishes.
 */
using System;
using System.Collections.Generic;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Atlas.Endpoints;
using RENNONOR.Core.Products.Atlas.Settings;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Workflows.Tasks;
using RENNONOR.Core.Utilities;
using Xamarin.Forms;

namespace RENNONOR.Core.Products.Atlas.Workflows.Tasks
{
    public class GetAllWin32AudioSettingsTask : WorkflowTask
    {
        protected override void StartExecution()
        {
            Logger.D();
            var product = (Product)FirstInputMatchingKey("product");

            if (product != null)
            {
                if (product.IsConnected == true)
                {
                    var allSettings = new HashSet<ProductSetting>();

                    // Use the win32 audio device ids and NAUD names in the EndPoint
                    var win32Audio = DependencyService.Get<IWin32AudioManager>();

                    Dictionary<string, object> deviceConfiguration = null;
                    // LongbowTX products use the PIC32 IO configuration and Dagger products the
                    // CNX one; no other product type has a configuration here.
                    if (product is LongbowTXProduct)
                    {
                        deviceConfiguration = (product.ApplicationEndpoint as LongbowTXApplicationEndpoint).PIC32IODeviceConfiguration;
                    }
                    else if (product is DaggerProduct)
                    {
                        deviceConfiguration = (product.ApplicationEndpoint as DaggerApplicationEndpoint).CNXIODeviceConfiguration;
                    }
                    else
                    {
                        string errorString = $"Cannot initialize Win32Audio for Product: {product.GetType().Name}";
                        var error = new Error(GetType().Name, Error.CODE.NONE, errorString);
                        OnFailed(error, false);
                    }

                    if (deviceConfiguration != null)
                    {
                        try
                        {
                            // The casts unbox, so each value must be stored as a ushort; a missing
                            // key or another boxed type throws and is caught below.
                            ushort vendorId = (ushort)deviceConfiguration["USB_VID"];
                            ushort productId = (ushort)deviceConfiguration["USB_PID"];
                            win32Audio.Attach(vendorId, productId);
                        }
                        catch (Exception e)
                        {
                            OnFailed(new Error($"Exception loading product: {e}"), false);
                        }
                    }

                    double stamp = Core.Utilities.Utilities.CurrentTime(DateTime.Now);
                    // The double casts below select the serialized-level constructors, such as
                    // MasterVolumeLevelSetting(double) over its float one.
                    try
                    {
                        // Get any new settings changes
                        allSettings.Add(new MasterVolumeLevelSetting((double)win32Audio.GetPlaybackVolume()));
                        allSettings.Add(new MasterVolumeMuteEnabledSetting(win32Audio.GetPlaybackMuted()));
                        allSettings.Add(new MicMonitoringEnabledSetting(win32Audio.GetSidetoneMuted()));
                        allSettings.Add(new MicMonitoringLevelSetting((double)win32Audio.GetSidetoneVolume()));
                        allSettings.Add(new MicMuteEnabledSetting(win32Audio.GetMicMuted()));
                        allSettings.Add(new MicVolumeLevelSetting((double)win32Audio.GetMicVolume()));
                    }
                    catch (Exception e)
                    {
                        // If a getter throws, the settings added before it remain in allSettings
                        // and the later ones are absent.
                        var error = new Error(GetType().Name, Error.CODE.NONE, $"Failed with exception: {e}.");
                        OnFailed(error, false);
                    }

                    // The difference between the two CurrentTime readings is multiplied by 1000
                    // for the log line.
                    double elapsed = (Core.Utilities.Utilities.CurrentTime(DateTime.Now) - stamp) * 1000.0;
                    Logger.T($"Time to get all settings: {elapsed}ms");

                    Output["win32Settings"] = allSettings;

                    // ApplySettingWorkflow chains the readers under VerifySettingTask, which reads
                    // "settings": each hands on what it read together with what the reader below it handed on.
                    var settings = new HashSet<ProductSetting>(allSettings);
                    HashSet<ProductSetting> settingsBelow = FirstInputMatchingKey("settings");
                    // Equality is by value, so a setting from below of the same type but a
                    // different value is kept next to this task's reading, while an equal one is
                    // not added twice.
                    if (settingsBelow != null)
                        settings.UnionWith(settingsBelow);
                    // A new set is built so the union leaves the 'win32Settings' output unchanged.
                    this.Output["settings"] = settings;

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

        protected override bool CancelExecution()
        {
            return false;
        }
    }
}
