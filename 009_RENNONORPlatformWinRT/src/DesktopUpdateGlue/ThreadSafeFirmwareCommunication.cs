/*
 * Serializes access to one FirmwareCommunication: every forwarding method holds a one-slot
 * SemaphoreSlim for the whole inner call, so at most one guarded operation runs at a time. Async
 * members await both the semaphore and the inner task, while the synchronous ones (Dispose and the
 * three StartFirmwareUpdate overloads) block on it. All of them release it in finally, so a
 * throwing call does not leave the slot taken. Arguments and results pass through unchanged, and
 * the read-only properties and DllName skip the semaphore entirely.
 */
using System;
using System.Threading.Tasks;

namespace RENNONOR.Platform.WinRT.DesktopUpdateGlue
{
    /// <summary>
    /// Exposes IFirmwareCommunication by forwarding each member to the wrapped object, so callers
    /// that share one instance have their operations queued behind each other.
    /// </summary>
    public class ThreadSafeFirmwareCommunication : IFirmwareCommunication, IDisposable
    {
        /// <summary>
        /// Supplied by the constructor and never replaced; the wrapper does not create it, and it
        /// is disposed through this wrapper's Dispose.
        /// </summary>
        private readonly FirmwareCommunication _firmwareCommunication;

        /// <summary>
        /// An initial count of 1 makes this a mutual-exclusion gate. SemaphoreSlim is not
        /// reentrant, so code running inside a forwarded call must not call back into this wrapper,
        /// or it waits on itself indefinitely.
        /// </summary>
        private System.Threading.SemaphoreSlim _semaphore = new System.Threading.SemaphoreSlim(1);

        /// <summary>
        /// The argument must not be null, since every member dereferences it.
        /// </summary>
        public ThreadSafeFirmwareCommunication(FirmwareCommunication firmwareCommunication)
        {
            _firmwareCommunication = firmwareCommunication;
        }

        /// <summary>
        /// These getters read the inner object without the semaphore, so they can run while a
        /// guarded operation is in progress.
        /// </summary>
        public int DevicePid => _firmwareCommunication.DevicePid;

        public int MinLightEffectSpeed => _firmwareCommunication.MinLightEffectSpeed;

        public int MaxLightEffectSpeed => _firmwareCommunication.MaxLightEffectSpeed;

        public int MaxLightEffectBrightness => _firmwareCommunication.MaxLightEffectBrightness;

        /// <summary>
        /// Getting or setting DllName also bypasses the semaphore, so a change made during an
        /// operation is not ordered against that operation.
        /// </summary>
        public string DllName
        {
            get
            {
                return _firmwareCommunication.DllName;
            }

            set
            {
                _firmwareCommunication.DllName = value;
            }
        }

        /// <summary>
        /// WaitAsync sits outside the try, so Release runs only after the slot was actually
        /// acquired; if the wait itself throws, nothing is released.
        /// </summary>
        public async Task<bool> Apply()
        {
            await _semaphore.WaitAsync();
            try
            {
                // Awaiting inside the try keeps the slot held until the inner task finishes;
                // returning the task unawaited would release the slot as soon as the call started.
                return await _firmwareCommunication.Apply();
            }
            finally
            {
                _semaphore.Release();
            }
        }

        /// <summary>
        /// Blocks the calling thread until any in-flight guarded operation completes, then disposes
        /// the inner object while holding the slot, so disposal never overlaps another
        /// semaphore-guarded call.
        /// </summary>
        public void Dispose()
        {
            _semaphore.Wait();
            try
            {
                _firmwareCommunication.Dispose();
            }
            finally
            {
                _semaphore.Release();
            }
        }

        /// <summary>
        /// The Force variants are forwarded separately from InitializeDevice and OnDeviceConnected;
        /// any difference in behaviour comes from the inner object.
        /// </summary>
        public async Task<bool> ForceInitializeDevice()
        {
            await _semaphore.WaitAsync();
            try
            {
                return await _firmwareCommunication.ForceInitializeDevice();
            }
            finally
            {
                _semaphore.Release();
            }
        }

        /// <summary>
        /// Despite its name, this takes the same slot, so it waits behind any running operation
        /// rather than pre-empting it.
        /// </summary>
        public async Task<bool> ForceOnDeviceConnected()
        {
            await _semaphore.WaitAsync();
            try
            {
                return await _firmwareCommunication.ForceOnDeviceConnected();
            }
            finally
            {
                _semaphore.Release();
            }
        }

        public async Task<bool> GetAngleSnapping()
        {
            await _semaphore.WaitAsync();
            try
            {
                return await _firmwareCommunication.GetAngleSnapping();
            }
            finally
            {
                _semaphore.Release();
            }
        }

        /// <summary>
        /// Like every getter here, the value comes straight from the inner task with no caching;
        /// each call waits for the slot and invokes the inner method again.
        /// </summary>
        public async Task<int> GetBattery()
        {
            await _semaphore.WaitAsync();
            try
            {
                return await _firmwareCommunication.GetBattery();
            }
            finally
            {
                _semaphore.Release();
            }
        }

        /// <summary>
        /// Getting and setting the current profile are separate guarded calls, so another caller
        /// can slip in between a read and the write that depends on it.
        /// </summary>
        public async Task<int> GetCurrentProfile()
        {
            await _semaphore.WaitAsync();
            try
            {
                return await _firmwareCommunication.GetCurrentProfile();
            }
            finally
            {
                _semaphore.Release();
            }
        }

        public async Task<int> GetDeviceStatus()
        {
            await _semaphore.WaitAsync();
            try
            {
                return await _firmwareCommunication.GetDeviceStatus();
            }
            finally
            {
                _semaphore.Release();
            }
        }

        public async Task<int> GetDpiLevel()
        {
            await _semaphore.WaitAsync();
            try
            {
                return await _firmwareCommunication.GetDpiLevel();
            }
            finally
            {
                _semaphore.Release();
            }
        }

        /// <summary>
        /// dpiLevel is forwarded without range checking; the valid levels are whatever the inner
        /// object accepts.
        /// </summary>
        public async Task<bool> GetDpiLevelEnable(int dpiLevel)
        {
            await _semaphore.WaitAsync();
            try
            {
                return await _firmwareCommunication.GetDpiLevelEnable(dpiLevel);
            }
            finally
            {
                _semaphore.Release();
            }
        }

        public async Task<int> GetFirmwareVersion()
        {
            await _semaphore.WaitAsync();
            try
            {
                return await _firmwareCommunication.GetFirmwareVersion();
            }
            finally
            {
                _semaphore.Release();
            }
        }

        /// <summary>
        /// This overload forwards a pid to the inner overload of the same name; the parameterless
        /// overload above passes none.
        /// </summary>
        public async Task<int> GetFirmwareVersion(int pid)
        {
            await _semaphore.WaitAsync();
            try
            {
                return await _firmwareCommunication.GetFirmwareVersion(pid);
            }
            finally
            {
                _semaphore.Release();
            }
        }

        public async Task<int> GetLightBrightness()
        {
            await _semaphore.WaitAsync();
            try
            {
                return await _firmwareCommunication.GetLightBrightness();
            }
            finally
            {
                _semaphore.Release();
            }
        }

        public async Task<int> GetLightEffect()
        {
            await _semaphore.WaitAsync();
            try
            {
                return await _firmwareCommunication.GetLightEffect();
            }
            finally
            {
                _semaphore.Release();
            }
        }

        public async Task<int> GetLightSpeed()
        {
            await _semaphore.WaitAsync();
            try
            {
                return await _firmwareCommunication.GetLightSpeed();
            }
            finally
            {
                _semaphore.Release();
            }
        }

        public async Task<int> GetLod()
        {
            await _semaphore.WaitAsync();
            try
            {
                return await _firmwareCommunication.GetLod();
            }
            finally
            {
                _semaphore.Release();
            }
        }

        public async Task<int> GetPollingRate()
        {
            await _semaphore.WaitAsync();
            try
            {
                return await _firmwareCommunication.GetPollingRate();
            }
            finally
            {
                _semaphore.Release();
            }
        }

        public async Task<int> GetProfileCount()
        {
            await _semaphore.WaitAsync();
            try
            {
                return await _firmwareCommunication.GetProfileCount();
            }
            finally
            {
                _semaphore.Release();
            }
        }

        public async Task<int> GetToneVolume()
        {
            await _semaphore.WaitAsync();
            try
            {
                return await _firmwareCommunication.GetToneVolume();
            }
            finally
            {
                _semaphore.Release();
            }
        }

        /// <summary>
        /// The array from the inner task reaches the caller without this wrapper copying it.
        /// </summary>
        public async Task<int[]> GetXAxisDpiForAllLevels()
        {
            await _semaphore.WaitAsync();
            try
            {
                return await _firmwareCommunication.GetXAxisDpiForAllLevels();
            }
            finally
            {
                _semaphore.Release();
            }
        }

        public async Task<int> GetXAxisDpiForLevel(int level)
        {
            await _semaphore.WaitAsync();
            try
            {
                return await _firmwareCommunication.GetXAxisDpiForLevel(level);
            }
            finally
            {
                _semaphore.Release();
            }
        }

        public async Task<int[]> GetYAxisDpiForAllLevels()
        {
            await _semaphore.WaitAsync();
            try
            {
                return await _firmwareCommunication.GetYAxisDpiForAllLevels();
            }
            finally
            {
                _semaphore.Release();
            }
        }

        public async Task<int> GetYAxisDpiForLevel(int level)
        {
            await _semaphore.WaitAsync();
            try
            {
                return await _firmwareCommunication.GetYAxisDpiForLevel(level);
            }
            finally
            {
                _semaphore.Release();
            }
        }

        /// <summary>
        /// InitializeDevice shares the single slot with every other call, so it cannot interleave
        /// with settings reads or writes made through this wrapper.
        /// </summary>
        public async Task<bool> InitializeDevice()
        {
            await _semaphore.WaitAsync();
            try
            {
                return await _firmwareCommunication.InitializeDevice();
            }
            finally
            {
                _semaphore.Release();
            }
        }

        /// <summary>
        /// The status queries each take the slot separately, so IsCableConnected and IsInCharging
        /// called back to back read at different moments.
        /// </summary>
        public async Task<bool> IsCableConnected()
        {
            await _semaphore.WaitAsync();
            try
            {
                return await _firmwareCommunication.IsCableConnected();
            }
            finally
            {
                _semaphore.Release();
            }
        }

        public async Task<bool> IsInCharging()
        {
            await _semaphore.WaitAsync();
            try
            {
                return await _firmwareCommunication.IsInCharging();
            }
            finally
            {
                _semaphore.Release();
            }
        }

        public async Task<bool> OnDeviceConnected()
        {
            await _semaphore.WaitAsync();
            try
            {
                return await _firmwareCommunication.OnDeviceConnected();
            }
            finally
            {
                _semaphore.Release();
            }
        }

        /// <summary>
        /// Setters return the inner object's bool result unchanged; a false result is not retried
        /// or turned into an exception here.
        /// </summary>
        public async Task<bool> SetAngleSnapping(bool on)
        {
            await _semaphore.WaitAsync();
            try
            {
                return await _firmwareCommunication.SetAngleSnapping(on);
            }
            finally
            {
                _semaphore.Release();
            }
        }

        /// <summary>
        /// secs is passed through exactly as given.
        /// </summary>
        public async Task<bool> SetAutoShutdown(int secs)
        {
            await _semaphore.WaitAsync();
            try
            {
                return await _firmwareCommunication.SetAutoShutdown(secs);
            }
            finally
            {
                _semaphore.Release();
            }
        }

        public async Task<bool> SetBatchEnable(bool enable)
        {
            await _semaphore.WaitAsync();
            try
            {
                return await _firmwareCommunication.SetBatchEnable(enable);
            }
            finally
            {
                _semaphore.Release();
            }
        }

        public async Task<bool> SetCurrentProfile(int profileNum)
        {
            await _semaphore.WaitAsync();
            try
            {
                return await _firmwareCommunication.SetCurrentProfile(profileNum);
            }
            finally
            {
                _semaphore.Release();
            }
        }

        public async Task<bool> SetDpiLevel(int level)
        {
            await _semaphore.WaitAsync();
            try
            {
                return await _firmwareCommunication.SetDpiLevel(level);
            }
            finally
            {
                _semaphore.Release();
            }
        }

        public async Task<bool> SetDpiLevelEnable(int dpiLevel, bool enable)
        {
            await _semaphore.WaitAsync();
            try
            {
                return await _firmwareCommunication.SetDpiLevelEnable(dpiLevel, enable);
            }
            finally
            {
                _semaphore.Release();
            }
        }

        /// <summary>
        /// Only the registration is guarded; when and on which thread callbackFunc later runs is up
        /// to the inner object, and this wrapper does not take the semaphore around it.
        /// </summary>
        public async Task SetFunctionCallback(Func<int, byte[], Task> callbackFunc)
        {
            await _semaphore.WaitAsync();
            try
            {
                await _firmwareCommunication.SetFunctionCallback(callbackFunc);
            }
            finally
            {
                _semaphore.Release();
            }
        }

        /// <summary>
        /// The four channel arrays are forwarded as given, and their lengths are not compared here.
        /// </summary>
        public async Task<bool> SetLedData(byte[] r, byte[] g, byte[] b, byte[] a)
        {
            await _semaphore.WaitAsync();
            try
            {
                return await _firmwareCommunication.SetLedData(r, g, b, a);
            }
            finally
            {
                _semaphore.Release();
            }
        }

        /// <summary>
        /// Enabling direct control and then sending SetLedData or UpdateLed are separate guarded
        /// calls, so the wrapper keeps no order between callers beyond one call at a time.
        /// </summary>
        public async Task<bool> SetLedDirectControl(bool enable)
        {
            await _semaphore.WaitAsync();
            try
            {
                return await _firmwareCommunication.SetLedDirectControl(enable);
            }
            finally
            {
                _semaphore.Release();
            }
        }

        public async Task<bool> SetLightBrightness(int brightness)
        {
            await _semaphore.WaitAsync();
            try
            {
                return await _firmwareCommunication.SetLightBrightness(brightness);
            }
            finally
            {
                _semaphore.Release();
            }
        }

        public async Task<bool> SetLightEffect(int effectID)
        {
            await _semaphore.WaitAsync();
            try
            {
                return await _firmwareCommunication.SetLightEffect(effectID);
            }
            finally
            {
                _semaphore.Release();
            }
        }

        public async Task<bool> SetLightSpeed(int speed)
        {
            await _semaphore.WaitAsync();
            try
            {
                return await _firmwareCommunication.SetLightSpeed(speed);
            }
            finally
            {
                _semaphore.Release();
            }
        }

        public async Task<bool> SetLod(int level)
        {
            await _semaphore.WaitAsync();
            try
            {
                return await _firmwareCommunication.SetLod(level);
            }
            finally
            {
                _semaphore.Release();
            }
        }

        /// <summary>
        /// As with SetFunctionCallback, only the act of registering the logging callback holds the
        /// slot.
        /// </summary>
        public async Task SetLoggingCallback(Action<int, string, int> callback)
        {
            await _semaphore.WaitAsync();
            try
            {
                await _firmwareCommunication.SetLoggingCallback(callback);
            }
            finally
            {
                _semaphore.Release();
            }
        }

        public async Task<bool> SetMicMonitorEncoder(bool enable)
        {
            await _semaphore.WaitAsync();
            try
            {
                return await _firmwareCommunication.SetMicMonitorEncoder(enable);
            }
            finally
            {
                _semaphore.Release();
            }
        }

        public async Task<bool> SetPollingRate(int pollingRate)
        {
            await _semaphore.WaitAsync();
            try
            {
                return await _firmwareCommunication.SetPollingRate(pollingRate);
            }
            finally
            {
                _semaphore.Release();
            }
        }

        /// <summary>
        /// newProfileCount is forwarded as is; the wrapper keeps no profile count of its own, so
        /// GetProfileCount always asks the inner object.
        /// </summary>
        public async Task<bool> SetProfileCount(int newProfileCount)
        {
            await _semaphore.WaitAsync();
            try
            {
                return await _firmwareCommunication.SetProfileCount(newProfileCount);
            }
            finally
            {
                _semaphore.Release();
            }
        }

        public async Task<bool> SetToneVolume(int toneVolume)
        {
            await _semaphore.WaitAsync();
            try
            {
                return await _firmwareCommunication.SetToneVolume(toneVolume);
            }
            finally
            {
                _semaphore.Release();
            }
        }

        /// <summary>
        /// The caller's dpis array is handed over without a copy, so changing it while the call is
        /// pending changes the array the inner object was given.
        /// </summary>
        public async Task<bool> SetXAxisDpiForAllLevels(int[] dpis)
        {
            await _semaphore.WaitAsync();
            try
            {
                return await _firmwareCommunication.SetXAxisDpiForAllLevels(dpis);
            }
            finally
            {
                _semaphore.Release();
            }
        }

        /// <summary>
        /// Each per-level setter is its own guarded call, so setting several levels this way lets
        /// other callers' operations run between them, unlike one SetXAxisDpiForAllLevels call.
        /// </summary>
        public async Task<bool> SetXAxisDpiForLevel(int level, int dpiValue)
        {
            await _semaphore.WaitAsync();
            try
            {
                return await _firmwareCommunication.SetXAxisDpiForLevel(level, dpiValue);
            }
            finally
            {
                _semaphore.Release();
            }
        }

        public async Task<bool> SetYAxisDpiForAllLevels(int[] dpis)
        {
            await _semaphore.WaitAsync();
            try
            {
                return await _firmwareCommunication.SetYAxisDpiForAllLevels(dpis);
            }
            finally
            {
                _semaphore.Release();
            }
        }

        /// <summary>
        /// level and dpiValue are forwarded in that order, and neither is validated here.
        /// </summary>
        public async Task<bool> SetYAxisDpiForLevel(int level, int dpiValue)
        {
            await _semaphore.WaitAsync();
            try
            {
                return await _firmwareCommunication.SetYAxisDpiForLevel(level, dpiValue);
            }
            finally
            {
                _semaphore.Release();
            }
        }

        /// <summary>
        /// Holds the slot only while this synchronous start call runs; any work the inner object
        /// does after returning, including the updateStatus and logcallBack invocations it makes
        /// then, is not guarded.
        /// </summary>
        public bool StartFirmwareUpdate(string pid, string binaryFile, string folderPath, Action<int, FirmwareUpdateState, FirmwareUpdateResult, int> updateStatus, Action<int, string> logcallBack)
        {
            // The methods are synchronous, so the semaphore is taken with a blocking Wait, as in
            // Dispose.
            _semaphore.Wait();
            try
            {
                return _firmwareCommunication.StartFirmwareUpdate(pid, binaryFile, folderPath, updateStatus, logcallBack);
            }
            finally
            {
                _semaphore.Release();
            }
        }

        /// <summary>
        /// Same guarding as the overload above, but without the pid argument.
        /// </summary>
        public bool StartFirmwareUpdate(string binaryFile, string folderPath, Action<int, FirmwareUpdateState, FirmwareUpdateResult, int> updateStatus, Action<int, string> logcallBack)
        {
            // Blocks the calling thread rather than awaiting, so calling a start overload from a
            // thread that must stay responsive stalls that thread until any running operation
            // ends.
            _semaphore.Wait();
            try
            {
                return _firmwareCommunication.StartFirmwareUpdate(binaryFile, folderPath, updateStatus, logcallBack);
            }
            finally
            {
                _semaphore.Release();
            }
        }

        /// <summary>
        /// The narrowest overload: only the folder path and the two callbacks are forwarded.
        /// </summary>
        public bool StartFirmwareUpdate(string folderPath, Action<int, FirmwareUpdateState, FirmwareUpdateResult, int> updateStatus, Action<int, string> logcallBack)
        {
            _semaphore.Wait();
            try
            {
                return _firmwareCommunication.StartFirmwareUpdate(folderPath, updateStatus, logcallBack);
            }
            finally
            {
                _semaphore.Release();
            }
        }

        /// <summary>
        /// Sends one combined colorData buffer, unlike SetLedData, which takes four separate
        /// channel arrays.
        /// </summary>
        public async Task<bool> UpdateLed(byte[] colorData)
        {
            await _semaphore.WaitAsync();
            try
            {
                return await _firmwareCommunication.UpdateLed(colorData);
            }
            finally
            {
                _semaphore.Release();
            }
        }
    }
}
