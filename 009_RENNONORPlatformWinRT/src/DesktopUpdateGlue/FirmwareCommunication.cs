/*
 * Wraps a native Windows library that controls a device identified by a product id. The
 * constructor loads the library with Kernel32.LoadLibrary and resolves each export into a typed
 * delegate field. The public methods then forward to those delegates with DevicePid as the first
 * argument, mostly through Task.Run, and throw NotImplementedException when an export was absent.
 * Profile-bound settings first read the active profile number from the native side and pass it
 * along. Two flags require OnDeviceConnected to succeed before InitializeDevice, and a
 * firmware-update flag, set by StartFirmwareUpdate and cleared by the native status callback,
 * makes Dispose and GetFirmwareVersion hold off while an update runs.
 */
namespace RENNONOR.Platform.WinRT.DesktopUpdateGlue
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.WindowsRuntime;
    using System.Threading.Tasks;

    /// <summary>
    /// Unmanaged language dynamic linked library communication.
    /// </summary>
    public partial class FirmwareCommunication : IFirmwareCommunication, IDisposable
    {
        /// <summary>
        /// Five matches the length of the arrays that GetYAxisDpiForAllLevels and
        /// GetXAxisDpiForAllLevels allocate and hand to the native side.
        /// </summary>
        private const int NumDpiLevels = 5;
        private const int KeyDataSize = 960;

        /// <summary>
        /// Module handle returned by Kernel32.LoadLibrary. It is IntPtr.Zero until loading
        /// succeeds, GetDelegate resolves every export against it, and Dispose releases it with
        /// FreeLibrary.
        /// </summary>
        private IntPtr _dllPtr = IntPtr.Zero;
        /// <summary>
        /// Set once the library has been freed, so a second Dispose call does nothing. It stays
        /// false when Dispose returns early during a firmware update, which leaves a later Dispose
        /// able to free the library.
        /// </summary>
        private bool _disposed = false;

        /// <summary>
        /// Path to the dynamic link library dll.
        /// </summary>
        private string _dllPath;

        /// <summary>
        /// Root path of solution or folder which contains the dynamic linked library dll
        /// </summary>
        private string _rootPath;

        /// <summary>
        /// Caller-supplied handlers for firmware update progress and log text.
        /// FirmwareUpdateStatusCallback and FirmwareUpdateLoggerCallback forward to them through
        /// null-conditional calls, so events are dropped once Dispose has set these to null.
        /// </summary>
        private Action<int, string> _fwUpdateLogCallbackAction;
        private Action<int, FirmwareUpdateState, FirmwareUpdateResult, int> _fwUpdateCallbackAction;
        /// <summary>
        /// True from the start of StartFirmwareUpdate until the native status callback reports
        /// completion or an unknown state. While it is true, Dispose keeps the library loaded and
        /// GetFirmwareVersion returns 0 without calling into it.
        /// </summary>
        private bool _isUpdatingFirmware;
        /// <summary>
        /// Delegate instances handed to native code are held in fields because the runtime may
        /// collect a delegate that nothing managed references. A native call through its pointer
        /// after that would fail, so these fields must outlive every registration.
        /// </summary>
        private Signatures.FirmwareUpdateCallback _firmwareUpdateCallback;
        private Signatures.FirmwareUpdateLogCallback _firmwareUpdateLogCallback;
        private Signatures.LogCallBack _logCallback;
        /// <summary>
        /// One field per native export, filled by LoadMethods. A field stays null when the library
        /// lacks that export, and the wrapper for it then throws NotImplementedException instead of
        /// calling.
        /// </summary>
        private Signatures.SetYAxisDpiForAllLevels _setYAxisDpiForAllLevels;
        private Signatures.SetXAxisDpiForAllLevels _setXAxisDpiForAllLevels;
        private Signatures.SetLedData _setLedData;
        private Signatures.CalibrateLod _calibrateLod;
        private Signatures.CalibrationCallback _calibrationCallback;
        private Signatures.GetYAxisDpiForAllLevels _getYAxisDpiForAllLevels;
        private Signatures.GetXAxisDpiForAllLevels _getXAxisDpiForAllLevels;
        private Signatures.SetMacro _setMacro;
        private Signatures.GetMacro _getMacro;
        private Signatures.InitializeDevice _initializeDevice;
        private Signatures.OnDeviceConnected _onDeviceConnected;
        private Signatures.SetBatchEnable _setBatchEnable;
        private Signatures.Apply _apply;
        private Signatures.SetCurrentProfile _setCurrentProfile;
        private Signatures.GetCurrentProfile _getCurrentProfile;
        private Signatures.SetProfileCount _setProfileCount;
        private Signatures.GetProfileCount _getProfileCount;
        private Signatures.SetKeyData _setKeyData;
        private Signatures.GetKeyData _getKeyData;
        private Signatures.SetRemap _setRemap;
        private Signatures.GetRemap _getRemap;
        private Signatures.SetAllRemap _setAllRemap;
        private Signatures.GetAllRemap _getAllRemap;
        private Signatures.GetAllKeyData _getAllKeyData;
        private Signatures.SetShortCut _setShortCut;
        private Signatures.GetShortCut _getShortCut;
        private Signatures.SetFunctionCallBack _setFunctionCallback;
        private Signatures.HotKeyFunctionCallback _hotkeyFunctionCallback;
        private Signatures.GetBattery _getBattery;
        private Signatures.IsCableConnected _isCableConnected;
        private Signatures.IsInCharging _isInCharging;
        private Signatures.GetFirmwareVersion _getFirmwareVersion;
        private Signatures.SetDpiLevelEnable _setDpiLevelEnable;
        private Signatures.SetUniqueID _setUniqueId;
        private Signatures.SetYAxisDpiForLevel _setYAxisDpiForLevel;
        private Signatures.SetXAxisDpiForLevel _setXAxisDpiForLevel;
        private Signatures.SetDpiLevel _setDpiLevel;
        private Signatures.SetPollingRate _setPollingRate;
        private Signatures.SetLod _setLod;
        private Signatures.SetLedTimeout _setLedTimeout;
        private Signatures.SetAngleSnapping _setAngleSnapping;
        private Signatures.SetZeroDebounce _setZeroDebounce;
        private Signatures.SetLightEffect _setLightEffect;
        private Signatures.SetLightBrightness _setLightBrightness;
        private Signatures.SetLightSpeed _setLightSpeed;
        private Signatures.SetSingleLedData _setSingleLedData;
        private Signatures.SetConfigurationVersion _setConfigurationVersion;
        private Signatures.Reset _reset;
        private Signatures.GetUniqueID _getUniqueId;
        private Signatures.GetDeviceStatus _getDeviceStatus;
        private Signatures.GetYAxisDpiForLevel _getYAxisDpiForLevel;
        private Signatures.GetXAxisDpiForLevel _getXAxisDpiForLevel;
        private Signatures.GetDpiLevel _getDpiLevel;
        private Signatures.GetDpiLevelEnable _getDpiLevelEnable;
        private Signatures.GetPollingRate _getPollingRate;
        private Signatures.GetLedTimeout _getLedTimeout;
        private Signatures.GetLedTimeoutEffect _getLedTimeoutEffect;
        private Signatures.GetLod _getLod;
        private Signatures.GetAngleSnapping _getAngleSnapping;
        private Signatures.GetZeroDebounce _getZeroDebounce;
        private Signatures.GetLedData _getLedData;
        private Signatures.GetLightEffect _getLightEffect;
        private Signatures.GetLightBrightness _getLightBrightness;
        private Signatures.GetLightSpeed _getLightSpeed;
        private Signatures.GetConfigurationVersion _getConfigurationVersion;
        private Signatures.OnDeviceDisconnected _onDeviceDisconnected;
        private Signatures.SetLedDirectControl _setLedDirectControl;
        private Signatures.UpdateLed _updateLed;
        private Signatures.GetToneVolume _getToneVolume;
        private Signatures.SetToneVolume _setToneVolume;
        private Signatures.SetAutoShutdown _setAutoShutdown;
        private Signatures.StartFWUpdate _startFwUpdate;
        private Signatures.SetMicMonitorEncoderEnable _setMicMonitorEnabled;
        private Signatures.SetLogCallBack _setLogCallback;
        private Signatures.NotImplemented _notImplemented;

        /// <summary>
        /// Initializes a new instance of the <see cref="FirmwareCommunication" /> class.
        /// </summary>
        public FirmwareCommunication(string dllName, string dllRootPath)
        {
            // DllName is assigned before loading, and LoadLibrary assigns it again from the same
            // argument.
            this.DllName = dllName;
            // LoadLibrary throws when the file is absent or cannot be loaded, and LoadMethods
            // throws when no handle is held. A constructed instance therefore always has a loaded
            // module.
            this.LoadLibrary(this.DllName, dllRootPath);
            // Exports missing from the library do not fail construction; they only leave their
            // delegate fields null.
            this.LoadMethods();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FirmwareCommunication" /> class.
        /// </summary>
        /// <param name="dllName">Name of the dynamic linked library</param>
        /// <param name="dllRootPath">Path to the directory containing the dynamic linked library</param>
        /// <param name="devicePid">Product id of the device to communicate with</param>
        public FirmwareCommunication(string dllName, string dllRootPath, int devicePid)
            : this(dllName, dllRootPath) => this.DevicePid = devicePid;

        /// <summary>
        /// Gets the product id of the device to communicate with
        /// </summary>
        public int DevicePid { get; }

        /// <summary>
        /// Gets or sets the name of the dynamic linked library file
        /// </summary>
        public string DllName { get; set; }

        /// <summary>
        /// The light setters below forward their values to the native side without checking them
        /// against these bounds.
        /// </summary>
        public int MinLightEffectSpeed => 1;

        public int MaxLightEffectSpeed => 11;

        public int MaxLightEffectBrightness => 255;

        /// <summary>
        /// Disposes the dynamic linked library pointer
        /// </summary>
        public void Dispose()
        {
            // Dispose(true) may return early while a firmware update is running and leave the
            // library loaded. SuppressFinalize still runs, so the finalizer will not retry, and
            // only a later explicit Dispose call frees the module.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // During an update the native library may still call the status and log callbacks, so
            // the module is not freed here. Only the caller's handlers are detached, and the
            // method returns without marking the object disposed.
            if (this._isUpdatingFirmware)
            {
                // If we are updating Firmware right now do not dispose to avoid crashes!
                this._fwUpdateCallbackAction = null;
                this._fwUpdateLogCallbackAction = null;
                // _disposed stays false, so a Dispose call made after the update has finished
                // still frees the library.
                return;
            }

            if (!this._disposed)
            {
                // Only the explicit path clears the delegate fields. The finalizer path leaves
                // managed references alone, following the usual dispose pattern.
                if (disposing)
                {
                    // dispose managed ressource
                    this._firmwareUpdateCallback = null;
                    this._firmwareUpdateLogCallback = null;
                }

                // FreeLibrary runs on both the explicit and the finalizer path because the handle
                // is an unmanaged resource. Afterwards the loaded delegate fields may no longer
                // point at loaded code.
                if (this._dllPtr != IntPtr.Zero)
                {
                    Kernel32.FreeLibrary(this._dllPtr);
                }

                this._disposed = true;
            }
        }

        ~FirmwareCommunication()
        {
            // Runs only if Dispose was never called, since Dispose suppresses finalization. It
            // frees the handle unless an update is still marked as running.
            this.Dispose(false);
        }

        /// <summary>
        /// Multiple functions have to be called at a specific time to do their job.
        /// Because of the mess around the code of this dll its impossible to find out.
        /// When it is the right point in time to call OnDeviceConnected ans Initialize.
        /// Sometimes it is important that certain functions are not called before
        /// and after these two functions. This means we have to assign a specific boolean
        /// to a function so we know when we can call it and when we just let it return 0.
        /// </summary>
        private bool _initialized = false;
        /// <summary>
        /// Records the last result of the native connect call; InitializeDevice refuses to run
        /// until it is true.
        /// </summary>
        private bool _deviceConnected = false;

        /// <summary>
        /// Once initialization has succeeded, returns the cached true without calling native code.
        /// A false native result is stored as well, so the next call tries the native export again.
        /// </summary>
        public async Task<bool> InitializeDevice()
        {
            // When Device was connected via OnDeviceConnected it is ready to be initialized.
            if (!this._deviceConnected)
            {
                // A missing connect step is reported by exception, unlike a failed native call,
                // which yields false.
                throw new InvalidOperationException("OnDeviceConnected needs to be called first");
            }
            else if (this._initialized)
            {
                return true;
            }
            else if (this._initializeDevice != null)
            {
                // The native initialize call runs on a pool thread, and its result becomes the
                // cached flag.
                this._initialized = await Task.Run(() => this._initializeDevice(this.DevicePid));
                return this._initialized;
            }
            else
            {
                throw new NotImplementedException("This function was not loaded");
            }
        }

        /// <summary>
        /// Calls the native initialize export regardless of both flags and overwrites _initialized
        /// with its result, so it also runs before OnDeviceConnected has succeeded.
        /// </summary>
        public async Task<bool> ForceInitializeDevice()
        {
            this._initialized = await Task.Run(() => this._initializeDevice(this.DevicePid));
            return this._initialized;
        }

        /// <summary>
        /// Returns false without calling native code when a connection is already recorded, so
        /// false does not on its own mean failure. OnDeviceDisconnected does not clear the flag, so
        /// after a reconnect only ForceOnDeviceConnected reaches the native export again.
        /// </summary>
        public async Task<bool> OnDeviceConnected()
        {
            if (this._deviceConnected)
            {
                return false;
            }
            else if (this._onDeviceConnected != null)
            {
                this._deviceConnected = await Task.Run(() => this._onDeviceConnected(this.DevicePid));
                return this._deviceConnected;
            }
            else
            {
                throw new NotImplementedException("This function was not loaded");
            }
        }

        /// <summary>
        /// Skips the already-connected check and stores the native result, which allows a fresh
        /// connect after OnDeviceDisconnected.
        /// </summary>
        public async Task<bool> ForceOnDeviceConnected()
        {
            this._deviceConnected = await Task.Run(() => this._onDeviceConnected(this.DevicePid));
            return this._deviceConnected;
        }

        /// <summary>
        /// A plain wrapper that passes DevicePid and the flag and returns the native boolean. It
        /// awaits without ConfigureAwait(false), so the continuation resumes on the caller's
        /// synchronization context.
        /// </summary>
        public async Task<bool> SetBatchEnable(bool enable)
        {
            if (this._setBatchEnable != null)
            {
                return await Task.Run(() => this._setBatchEnable(this.DevicePid, enable));
            }
            else
            {
                throw new NotImplementedException("This function was not loaded");
            }
        }

        /// <summary>
        /// Sends only DevicePid and returns the native boolean. Nothing here checks whether
        /// SetBatchEnable was called first.
        /// </summary>
        public async Task<bool> Apply()
        {
            if (this._apply != null)
            {
                return await Task.Run(() => this._apply(this.DevicePid));
            }
            else
            {
                throw new NotImplementedException("This function was not loaded");
            }
        }

        /// <summary>
        /// Returns the native integer unchanged; no conversion or range check is applied.
        /// </summary>
        public async Task<int> GetBattery()
        {
            if (this._getBattery != null)
            {
                return await Task.Run(() => this._getBattery(this.DevicePid)).ConfigureAwait(false);
            }
            else
            {
                throw new NotImplementedException("This function was not loaded");
            }
        }

        public async Task<bool> IsCableConnected()
        {
            if (this._isCableConnected != null)
            {
                return await Task.Run(() => this._isCableConnected(this.DevicePid)).ConfigureAwait(false);
            }
            else
            {
                throw new NotImplementedException("This function was not loaded");
            }
        }

        public async Task<bool> IsInCharging()
        {
            if (this._isInCharging != null)
            {
                return await Task.Run(() => this._isInCharging(this.DevicePid)).ConfigureAwait(false);
            }
            else
            {
                throw new NotImplementedException("The _isInCharging function was not loaded");
            }
        }

        /// <summary>
        /// Delegates to the pid overload with DevicePid, so the firmware-update guard applies here
        /// too.
        /// </summary>
        public async Task<int> GetFirmwareVersion()
        {
            return await this.GetFirmwareVersion(this.DevicePid);
        }

        /// <summary>
        /// Unlike the other wrappers, this one takes an explicit pid, so it can query a device
        /// other than DevicePid.
        /// </summary>
        public async Task<int> GetFirmwareVersion(int pid)
        {
            if (this._getFirmwareVersion != null)
            {
                // While an update is marked as running, 0 is returned and the library is not
                // touched. Callers see 0 both here and whenever the native side itself reports 0.
                if (this._isUpdatingFirmware)
                {
                    return 0;
                }

                return await Task.Run(() => this._getFirmwareVersion(pid)).ConfigureAwait(false);
            }
            else
            {
                throw new NotImplementedException("This function was not loaded");
            }
        }

        /// <summary>
        /// Forwards the id as given and returns the native boolean; GetUniqueId reads it back
        /// without a profile number.
        /// </summary>
        public async Task<bool> SetUniqueId(int id)
        {
            if (this._setUniqueId != null)
            {
                return await Task.Run(() => this._setUniqueId(this.DevicePid, id)).ConfigureAwait(false);
            }
            else
            {
                throw new NotImplementedException("This function was not loaded");
            }
        }

        /// <summary>
        /// Forwards the profile number as given. Every profile-bound wrapper below reads the
        /// current profile anew, so settings made after this call target the new profile.
        /// </summary>
        public async Task<bool> SetCurrentProfile(int profileNum)
        {
            if (this._setCurrentProfile != null)
            {
                return await Task.Run(() => this._setCurrentProfile(this.DevicePid, profileNum)).ConfigureAwait(false);
            }
            else
            {
                throw new NotImplementedException("This function was not loaded");
            }
        }

        /// <summary>
        /// The native call runs synchronously on the calling thread, and Task.Run only wraps the
        /// value already obtained. This method therefore blocks its caller for the whole native
        /// call.
        /// </summary>
        public async Task<int> GetCurrentProfile()
        {
            if (this._getCurrentProfile != null)
            {
                var profileNumber = this._getCurrentProfile(this.DevicePid);
                return await Task.Run(() => profileNumber).ConfigureAwait(false);
            }
            else
            {
                throw new NotImplementedException("This function was not loaded");
            }
        }

        /// <summary>
        /// The count is forwarded unchecked and the native boolean returned; GetProfileCount reads
        /// it back.
        /// </summary>
        public async Task<bool> SetProfileCount(int newProfileCount)
        {
            if (this._setProfileCount != null)
            {
                return await Task.Run(() => this._setProfileCount(this.DevicePid, newProfileCount)).ConfigureAwait(false);
            }
            else
            {
                throw new NotImplementedException("This function was not loaded");
            }
        }

        public async Task<int> GetProfileCount()
        {
            if (this._getProfileCount != null)
            {
                return await Task.Run(() => this._getProfileCount(this.DevicePid)).ConfigureAwait(false);
            }
            else
            {
                throw new NotImplementedException("This function was not loaded");
            }
        }

        /// <summary>
        /// Reads the active profile on the calling thread before queuing the native setter, so the
        /// change targets the profile current at call time. The native result is discarded, and
        /// true is returned whenever the call completes without throwing.
        /// </summary>
        public async Task<bool> SetDpiLevelEnable(int dpiLevel, bool enable)
        {
            if (this._setDpiLevelEnable != null)
            {
                var profileNum = this._getCurrentProfile(this.DevicePid);
                await Task.Run(() => this._setDpiLevelEnable(this.DevicePid, profileNum, dpiLevel, enable)).ConfigureAwait(false);
                return true;
            }
            else
            {
                throw new NotImplementedException("This function was not loaded");
            }
        }

        /// <summary>
        /// Uses the same profile lookup as SetDpiLevelEnable, but passes the native boolean through
        /// to the caller.
        /// </summary>
        public async Task<bool> SetYAxisDpiForLevel(int dpiLevel, int dpi)
        {
            if (this._setYAxisDpiForLevel != null)
            {
                var profileNum = this._getCurrentProfile(this.DevicePid);
                return await Task.Run(() => this._setYAxisDpiForLevel(this.DevicePid, profileNum, dpiLevel, dpi)).ConfigureAwait(false);
            }
            else
            {
                throw new NotImplementedException("This function was not loaded");
            }
        }

        public async Task<bool> SetXAxisDpiForLevel(int dpiLevel, int dpi)
        {
            if (this._setXAxisDpiForLevel != null)
            {
                var profileNum = this._getCurrentProfile(this.DevicePid);
                return await Task.Run(() => this._setXAxisDpiForLevel(this.DevicePid, profileNum, dpiLevel, dpi)).ConfigureAwait(false);
            }
            else
            {
                throw new NotImplementedException("This function was not loaded");
            }
        }

        /// <summary>
        /// Result handling matches SetDpiLevelEnable: true means only that the native call
        /// returned.
        /// </summary>
        public async Task<bool> SetDpiLevel(int level)
        {
            if (this._setDpiLevel != null)
            {
                var profileNum = this._getCurrentProfile(this.DevicePid);
                await Task.Run(() => this._setDpiLevel(this.DevicePid, profileNum, level)).ConfigureAwait(false);
                return true;
            }
            else
            {
                throw new NotImplementedException("This function was not loaded");
            }
        }

        /// <summary>
        /// The rate is forwarded unconverted together with the active profile. True is returned
        /// regardless of the native outcome.
        /// </summary>
        public async Task<bool> SetPollingRate(int pollingRate)
        {
            if (this._setPollingRate != null)
            {
                var profileNum = this._getCurrentProfile(this.DevicePid);
                await Task.Run(() => this._setPollingRate(this.DevicePid, profileNum, pollingRate)).ConfigureAwait(false);
                return true;
            }
            else
            {
                throw new NotImplementedException("This function was not loaded");
            }
        }

        /// <summary>
        /// Forwards the effect id and the timeout as given, together with the active profile, and
        /// returns the native boolean.
        /// </summary>
        public async Task<bool> SetLedTimeout(int effectId, int timeout)
        {
            if (this._setLedTimeout != null)
            {
                var profileNum = this._getCurrentProfile(this.DevicePid);
                return await Task.Run(() => this._setLedTimeout(this.DevicePid, profileNum, effectId, timeout)).ConfigureAwait(false);
            }
            else
            {
                throw new NotImplementedException("This function was not loaded");
            }
        }

        /// <summary>
        /// Unlike most setters, this one reads and sends no profile number. LoadMethods resolves
        /// the export behind it under the name SetDCU.
        /// </summary>
        public async Task<bool> SetLod(int level)
        {
            if (this._setLod != null)
            {
                return await Task.Run(() => this._setLod(this.DevicePid, level)).ConfigureAwait(false);
            }
            else
            {
                throw new NotImplementedException("This function was not loaded");
            }
        }

        /// <summary>
        /// Forwards the flag with the active profile and returns true once the native call returns,
        /// ignoring its result.
        /// </summary>
        public async Task<bool> SetAngleSnapping(bool on)
        {
            if (this._setAngleSnapping != null)
            {
                var profileNum = this._getCurrentProfile(this.DevicePid);
                await Task.Run(() => this._setAngleSnapping(this.DevicePid, profileNum, on)).ConfigureAwait(false);
                return true;
            }
            else
            {
                throw new NotImplementedException("This function was not loaded");
            }
        }

        public async Task<bool> SetZeroDebounce(bool on)
        {
            if (this._setZeroDebounce != null)
            {
                // The flag is mapped to a number: true sends 0 and false sends 10. GetZeroDebounce
                // reports true only for a native 0, so true reads back as true and false as false,
                // provided the device returns the value it was sent.
                return await Task.Run(() => this._setZeroDebounce(this.DevicePid, on ? 0 : 10)).ConfigureAwait(false);
            }
            else
            {
                throw new NotImplementedException("This function was not loaded");
            }
        }

        public async Task<bool> SetLightEffect(int effectID)
        {
            if (this._setLightEffect != null)
            {
                var profileNum = this._getCurrentProfile(this.DevicePid);
                // The light setters read the profile like the DPI setters but await without
                // ConfigureAwait(false), so they resume on the caller's context.
                return await Task.Run(() => this._setLightEffect(this.DevicePid, profileNum, effectID));
            }
            else
            {
                throw new NotImplementedException("This function was not loaded");
            }
        }

        /// <summary>
        /// Speed is forwarded as given. MinLightEffectSpeed and MaxLightEffectSpeed are not applied
        /// here, so values such as 0 or 12 reach the native side unchanged.
        /// </summary>
        public async Task<bool> SetLightSpeed(int speed)
        {
            if (this._setLightSpeed != null)
            {
                var profileNum = this._getCurrentProfile(this.DevicePid);
                return await Task.Run(() => this._setLightSpeed(this.DevicePid, profileNum, speed));
            }
            else
            {
                throw new NotImplementedException("This function was not loaded");
            }
        }

        /// <summary>
        /// Brightness is forwarded as given. MaxLightEffectBrightness is not enforced here, so for
        /// example 300 is passed through unchanged.
        /// </summary>
        public async Task<bool> SetLightBrightness(int brightness)
        {
            if (this._setLightBrightness != null)
            {
                var profileNum = this._getCurrentProfile(this.DevicePid);
                return await Task.Run(() => this._setLightBrightness(this.DevicePid, profileNum, brightness));
            }
            else
            {
                throw new NotImplementedException("This function was not loaded");
            }
        }

        /// <summary>
        /// Sends the channel bytes for one LED index with no profile number, unlike SetLedData,
        /// which reads the active profile.
        /// </summary>
        public async Task<bool> SetSingleLedData(int ledNum, byte r, byte g, byte b, byte y)
        {
            if (this._setSingleLedData != null)
            {
                return await Task.Run(() => this._setSingleLedData(this.DevicePid, ledNum, r, g, b, y)).ConfigureAwait(false);
            }
            else
            {
                throw new NotImplementedException("This function was not loaded");
            }
        }

        /// <summary>
        /// Forwards the number as given. Neither this nor GetConfigurationVersion involves a
        /// profile.
        /// </summary>
        public async Task<bool> SetConfigurationVersion(int versionNr)
        {
            if (this._setConfigurationVersion != null)
            {
                return await Task.Run(() => this._setConfigurationVersion(this.DevicePid, versionNr)).ConfigureAwait(false);
            }
            else
            {
                throw new NotImplementedException("This function was not loaded");
            }
        }

        public async Task<bool> Reset()
        {
            if (this._reset != null)
            {
                return await Task.Run(() => this._reset(this.DevicePid)).ConfigureAwait(false);
            }
            else
            {
                throw new NotImplementedException("This function was not loaded");
            }
        }

        /// <summary>
        /// Returns the native integer for DevicePid as given.
        /// </summary>
        public async Task<int> GetUniqueId()
        {
            if (this._getUniqueId != null)
            {
                return await Task.Run(() => this._getUniqueId(this.DevicePid)).ConfigureAwait(false);
            }
            else
            {
                throw new NotImplementedException("This function was not loaded");
            }
        }

        public async Task<int> GetDeviceStatus()
        {
            if (this._getDeviceStatus != null)
            {
                return await Task.Run(() => this._getDeviceStatus(this.DevicePid)).ConfigureAwait(false);
            }
            else
            {
                throw new NotImplementedException("This function was not loaded");
            }
        }

        /// <summary>
        /// Reads from the active profile, which is looked up on the calling thread first, so the
        /// value reflects the profile current when the call starts.
        /// </summary>
        public async Task<int> GetYAxisDpiForLevel(int dpiLevel)
        {
            if (this._getYAxisDpiForLevel != null)
            {
                var profileNum = this._getCurrentProfile(this.DevicePid);
                return await Task.Run(() => this._getYAxisDpiForLevel(this.DevicePid, profileNum, dpiLevel)).ConfigureAwait(false);
            }
            else
            {
                throw new NotImplementedException("This function was not loaded");
            }
        }

        public async Task<int> GetXAxisDpiForLevel(int dpiLevel)
        {
            if (this._getXAxisDpiForLevel != null)
            {
                var profileNum = this._getCurrentProfile(this.DevicePid);
                var v = await Task.Run(() => this._getXAxisDpiForLevel(this.DevicePid, profileNum, dpiLevel)).ConfigureAwait(false);
                return v;
            }
            else
            {
                throw new NotImplementedException("This function was not loaded");
            }
        }

        /// <summary>
        /// Returns the selected DPI level of the active profile; the native integer is passed
        /// through unchanged.
        /// </summary>
        public async Task<int> GetDpiLevel()
        {
            if (this._getDpiLevel != null)
            {
                var profileNum = this._getCurrentProfile(this.DevicePid);
                return await Task.Run(() => this._getDpiLevel(this.DevicePid, profileNum)).ConfigureAwait(false);
            }
            else
            {
                throw new NotImplementedException("This function was not loaded");
            }
        }

        public async Task<bool> GetDpiLevelEnable(int dpiLevel)
        {
            if (this._getDpiLevelEnable != null)
            {
                var profileNum = this._getCurrentProfile(this.DevicePid);
                return await Task.Run(() => this._getDpiLevelEnable(this.DevicePid, profileNum, dpiLevel)).ConfigureAwait(false);
            }
            else
            {
                throw new NotImplementedException("This function was not loaded");
            }
        }

        public async Task<int> GetPollingRate()
        {
            if (this._getPollingRate != null)
            {
                var profileNum = this._getCurrentProfile(this.DevicePid);
                return await Task.Run(() => this._getPollingRate(this.DevicePid, profileNum)).ConfigureAwait(false);
            }
            else
            {
                throw new NotImplementedException("This function was not loaded");
            }
        }

        public async Task<int> GetLedTimeout()
        {
            if (this._getLedTimeout != null)
            {
                var profileNum = this._getCurrentProfile(this.DevicePid);
                return await Task.Run(() => this._getLedTimeout(this.DevicePid, profileNum)).ConfigureAwait(false);
            }
            else
            {
                throw new NotImplementedException("This function was not loaded");
            }
        }

        /// <summary>
        /// Like GetLedTimeout, this reads the active profile first and returns the native integer
        /// unchanged.
        /// </summary>
        public async Task<int> GetLedTimeoutEffect()
        {
            if (this._getLedTimeoutEffect != null)
            {
                var profileNum = this._getCurrentProfile(this.DevicePid);
                return await Task.Run(() => this._getLedTimeoutEffect(this.DevicePid, profileNum)).ConfigureAwait(false);
            }
            else
            {
                throw new NotImplementedException("This function was not loaded");
            }
        }

        /// <summary>
        /// Resolved from the GetDCU export; like SetLod, it sends no profile number.
        /// </summary>
        public async Task<int> GetLod()
        {
            if (this._getLod != null)
            {
                return await Task.Run(() => this._getLod(this.DevicePid)).ConfigureAwait(false);
            }
            else
            {
                throw new NotImplementedException("This function was not loaded");
            }
        }

        public async Task<bool> GetAngleSnapping()
        {
            if (this._getAngleSnapping != null)
            {
                var profileNum = this._getCurrentProfile(this.DevicePid);

                return await Task.Run(() => this._getAngleSnapping(this.DevicePid, profileNum)).ConfigureAwait(false);
            }
            else
            {
                throw new NotImplementedException("This function was not loaded");
            }
        }

        public async Task<bool> GetZeroDebounce()
        {
            if (this._getZeroDebounce != null)
            {
                // The comparison happens inside the task, so only the boolean derived from the
                // native integer leaves it: a native 0 gives true and anything else gives false.
                return await Task.Run(() => this._getZeroDebounce(this.DevicePid) == 0).ConfigureAwait(false);
            }
            else
            {
                throw new NotImplementedException("This function was not loaded");
            }
        }

        public async Task<int> GetLightEffect()
        {
            if (this._getLightEffect != null)
            {
                var profileNum = this._getCurrentProfile(this.DevicePid);
                return await Task.Run(() => this._getLightEffect(this.DevicePid, profileNum)).ConfigureAwait(false);
            }
            else
            {
                throw new NotImplementedException("This function was not loaded");
            }
        }
        /// <summary>
        /// Reads the speed for the active profile. The value is not clamped to MinLightEffectSpeed
        /// or MaxLightEffectSpeed on the way back.
        /// </summary>
        public async Task<int> GetLightSpeed()
        {
            if (this._getLightSpeed != null)
            {
                var profileNum = this._getCurrentProfile(this.DevicePid);
                return await Task.Run(() => this._getLightSpeed(this.DevicePid, profileNum)).ConfigureAwait(false);
            }
            else
            {
                throw new NotImplementedException("This function was not loaded");
            }
        }
        public async Task<int> GetLightBrightness()
        {
            if (this._getLightBrightness != null)
            {
                var profileNum = this._getCurrentProfile(this.DevicePid);
                return await Task.Run(() => this._getLightBrightness(this.DevicePid, profileNum)).ConfigureAwait(false);
            }
            else
            {
                throw new NotImplementedException("This function was not loaded");
            }
        }

        public async Task<int> GetConfigurationVersion()
        {
            if (this._getConfigurationVersion != null)
            {
                return await Task.Run(() => this._getConfigurationVersion(this.DevicePid)).ConfigureAwait(false);
            }
            else
            {
                throw new NotImplementedException("This function was not loaded");
            }
        }

        /// <summary>
        /// Synchronous, unlike the other wrappers, so the native call blocks the caller. It resets
        /// neither _deviceConnected nor _initialized, so a later OnDeviceConnected returns false,
        /// and InitializeDevice returns the cached result without calling native code.
        /// </summary>
        public void OnDeviceDisconnected()
        {
            if (this._onDeviceDisconnected != null)
            {
                this._onDeviceDisconnected(this.DevicePid);
            }
            else
            {
                throw new NotImplementedException("This function was not loaded");
            }
        }

        public async Task<int> NotImplemented()
        {
            if (this._notImplemented != null)
            {
                return await Task.Run(() => this._notImplemented(this.DevicePid)).ConfigureAwait(false);
            }
            else
            {
                throw new NotImplementedException("This function was not loaded");
            }
        }

        /// <summary>
        /// Managed handler that HotKeyFunctionCallbackDelegate forwards each native hotkey event
        /// to. It is replaced each time SetFunctionCallback is called.
        /// </summary>
        private Func<int, byte[], Task> _hotkeyCallbackFunc;

        public async Task SetFunctionCallback(Func<int, byte[], Task> callbackFunc)
        {
            if (this._setFunctionCallback != null)
            {
                this._hotkeyCallbackFunc = callbackFunc;
                // The method group becomes a Signatures.HotKeyFunctionCallback kept in a field, so
                // the instance stays reachable while native code holds its pointer.
                unsafe { this._hotkeyFunctionCallback = this.HotKeyFunctionCallbackDelegate; }
                // Registration runs on a pool thread. Both fields are set before it, so a callback
                // that arrives at once already finds the handler in place.
                await Task.Run(() => this._setFunctionCallback(this.DevicePid, this._hotkeyFunctionCallback)).ConfigureAwait(false);
            }
            else
            {
                throw new NotImplementedException("This Function was not loaded");
            }
        }

        /// <summary>
        /// Invoked from native code with a pointer to event data. Exactly 8 bytes are copied into a
        /// fresh managed array before the handler runs, so the handler never reads native memory.
        /// The returned Task is not awaited: this method returns once the handler reaches its first
        /// incomplete await, and exceptions inside that Task are not observed here.
        /// </summary>
        unsafe void HotKeyFunctionCallbackDelegate(int pid, byte* info)
        {
            if (this._hotkeyCallbackFunc != null)
            {
                byte[] infoCopy = new byte[8];
                Marshal.Copy((IntPtr)info, infoCopy, 0, 8);
                this._hotkeyCallbackFunc(pid, infoCopy);
            }
        }

        /// <summary>
        /// Handler set by SetLoggingCallback; LoggingCallbackDelegate forwards pid, message and
        /// length to it.
        /// </summary>
        private Action<int, string, int> _loggingCallbackAction;

        /// <summary>
        /// This function sets the callback function for the logging.
        /// </summary>
        /// <param name="callback">Callback function with the first parameter being window pointer, second parameter being string indication. </param>
        public async Task SetLoggingCallback(Action<int, string, int> callback)
        {
            if (this._setLogCallback != null)
            {
                this._loggingCallbackAction = callback;
                // Wrapped explicitly in a Signatures.LogCallBack and stored in _logCallback, so
                // the delegate outlives the registration call.
                this._logCallback = new Signatures.LogCallBack(this.LoggingCallbackDelegate);
                await Task.Run(() => this._setLogCallback(this.DevicePid, this._logCallback)).ConfigureAwait(false);
            }
            else
            {
                throw new NotImplementedException("This functino was not loaded");
            }
        }

        /// <summary>
        /// Forwards pid, message and len unchanged. Nothing here uses len to shorten or check the
        /// message.
        /// </summary>
        private void LoggingCallbackDelegate(int pid, [MarshalAs(UnmanagedType.LPStr)] string message, int len)
        {
            if (this._loggingCallbackAction != null)
            {
                this._loggingCallbackAction(pid, message, len);
            }
        }

        /// <summary>
        /// Returns the native boolean. This class keeps no record of whether direct control is on,
        /// and UpdateLed does not check it.
        /// </summary>
        public async Task<bool> SetLedDirectControl(bool enable)
        {
            if (this._setLedDirectControl != null)
            {
                return await Task.Run(() => this._setLedDirectControl(this.DevicePid, enable));
            }
            else
            {
                throw new NotImplementedException("This Function was not loaded");
            }
        }

        public async Task<int> GetToneVolume()
        {
            if (this._getToneVolume != null)
            {
                return await Task.Run(() => this._getToneVolume(this.DevicePid));
            }
            else
            {
                throw new NotImplementedException("This Function was not loaded");
            }
        }

        public async Task<bool> SetToneVolume(int toneVolume)
        {
            if (this._setToneVolume != null)
            {
                return await Task.Run(() => this._setToneVolume(this.DevicePid, toneVolume));
            }
            else
            {
                throw new NotImplementedException("This Function was not loaded");
            }
        }

        /// <summary>
        /// The seconds value is forwarded as given, with no range check and no profile number.
        /// </summary>
        public async Task<bool> SetAutoShutdown(int secs)
        {
            if (this._setAutoShutdown != null)
            {
                return await Task.Run(() => this._setAutoShutdown(this.DevicePid, secs));
            }
            else
            {
                throw new NotImplementedException("This Function was not loaded");
            }
        }

        public async Task<bool> SetMicMonitorEncoder(bool enable)
        {
            if (this._setMicMonitorEnabled != null)
            {
                return await Task.Run(() => this._setMicMonitorEnabled(this.DevicePid, enable));
            }
            else
            {
                throw new NotImplementedException("This function was not loaded");
            }
        }

        /// <summary>
        /// An empty array returns false without a native call, and a null array throws
        /// NullReferenceException at the Length check. The length is not compared against five.
        /// Here the profile lookup happens inside Task.Run, on the pool thread, unlike in the
        /// single-level setters.
        /// </summary>
        public async Task<bool> SetYAxisDpiForAllLevels(int[] dpis)
        {
            if (this._setYAxisDpiForAllLevels != null)
            {
                if (dpis.Length == 0)
                {
                    return false;
                }

                return await Task.Run(() =>
                {
                    var profileNum = this._getCurrentProfile(this.DevicePid);
                    // Only a pointer is passed; no element count accompanies it.
                    unsafe { return this._setYAxisDpiForAllLevels(this.DevicePid, profileNum, this.GetPointerFromArray(dpis)); }
                }).ConfigureAwait(false);
            }
            else
            {
                throw new NotImplementedException("This function was not loaded");
            }
        }

        public async Task<bool> SetXAxisDpiForAllLevels(int[] dpis)
        {
            if (this._setXAxisDpiForAllLevels != null)
            {
                if (dpis.Length == 0)
                {
                    return false;
                }

                return await Task.Run(() =>
                {
                    var profileNum = this._getCurrentProfile(this.DevicePid);
                    unsafe { return this._setXAxisDpiForAllLevels(this.DevicePid, profileNum, this.GetPointerFromArray(dpis)); }
                }).ConfigureAwait(false);
            }
            else
            {
                throw new NotImplementedException("This function was not loaded");
            }
        }

        /// <summary>
        /// Returns false if any of the four channel arrays is empty. The arrays are not checked for
        /// equal length, and no count is passed to the native call.
        /// </summary>
        public async Task<bool> SetLedData(byte[] r, byte[] g, byte[] b, byte[] a)
        {
            if (this._setLedData != null)
            {
                if (r.Length == 0 || b.Length == 0 || g.Length == 0 || a.Length == 0)
                {
                    return false;
                }

                return await Task.Run(() =>
                {
                    var profileNum = this._getCurrentProfile(this.DevicePid);

                    unsafe { return this._setLedData(this.DevicePid, profileNum, this.GetPointerFromArray(r), this.GetPointerFromArray(g), this.GetPointerFromArray(b), this.GetPointerFromArray(a)); }
                });
            }
            else
            {
                throw new NotImplementedException("This function was not loaded");
            }
        }

        /// <summary>
        /// Allocates a new five-element buffer per call, hands it to the native export through
        /// GetPointerFromArray(ref dpis) and returns the array as it stands afterwards. The native
        /// return value is ignored.
        /// </summary>
        public async Task<int[]> GetYAxisDpiForAllLevels()
        {
            if (this._getYAxisDpiForAllLevels != null)
            {
                return await Task.Run(() =>
                {
                    // Length five matches NumDpiLevels.
                    var dpis = new int[5];
                    var profileNum = this._getCurrentProfile(this.DevicePid);
                    unsafe { this._getYAxisDpiForAllLevels(this.DevicePid, profileNum, this.GetPointerFromArray(ref dpis)); }
                    return dpis;
                }).ConfigureAwait(false);
            }
            else
            {
                throw new NotImplementedException("This function was not loaded");
            }
        }

        public async Task<int[]> GetXAxisDpiForAllLevels()
        {
            if (this._getXAxisDpiForAllLevels != null)
            {
                return await Task.Run(() =>
                {
                    var dpis = new int[5];
                    var profileNum = this._getCurrentProfile(this.DevicePid);

                    unsafe { this._getXAxisDpiForAllLevels(this.DevicePid, profileNum, this.GetPointerFromArray(ref dpis)); }
                    return dpis;
                }).ConfigureAwait(false);
            }
            else
            {
                throw new NotImplementedException("This function was not loaded");
            }
        }

        /// <summary>
        /// Empty colour data returns false without a native call. Otherwise a pointer to the bytes
        /// goes to the native side with no length, and its boolean is returned.
        /// </summary>
        public async Task<bool> UpdateLed(byte[] colorData)
        {
            if (this._updateLed != null)
            {
                if (colorData.Length == 0)
                {
                    return false;
                }

                return await Task.Run(() => { unsafe { return this._updateLed(this.DevicePid, this.GetPointerFromArray(colorData)); } }).ConfigureAwait(false);
            }
            else
            {
                throw new NotImplementedException("This function was not loaded");
            }
        }

        /// <summary>
        /// Converts DevicePid to its string form and passes an empty binary file name. The main
        /// overload then converts the pid back to an integer.
        /// </summary>
        public bool StartFirmwareUpdate(string folderPath, Action<int, FirmwareUpdateState, FirmwareUpdateResult, int> updateStatus, Action<int, string> logCallback)
        {
            return this.StartFirmwareUpdate(PidConverter.PidIntToString(this.DevicePid, true), string.Empty, folderPath, updateStatus, logCallback);
        }

        /// <summary>
        /// Same as the previous overload, but with a binary file chosen by the caller.
        /// </summary>
        public bool StartFirmwareUpdate(string binaryFile, string folderPath, Action<int, FirmwareUpdateState, FirmwareUpdateResult, int> updateStatus, Action<int, string> logCallback)
        {
            return this.StartFirmwareUpdate(PidConverter.PidIntToString(this.DevicePid, true), binaryFile, folderPath, updateStatus, logCallback);
        }

        /// <summary>
        /// The attribute marks this method as one whose handlers may see corrupted-state exceptions
        /// raised by the native update call on .NET Framework.
        /// </summary>
        [HandleProcessCorruptedStateExceptions, System.Security.SecurityCritical]
        public bool StartFirmwareUpdate(string pid, string binaryFile, string folderPath, Action<int, FirmwareUpdateState, FirmwareUpdateResult, int> updateStatus, Action<int, string> logCallback)
        {
            // Set before the native call so that Dispose and GetFirmwareVersion treat the device
            // as busy from the first callback on. The status callback clears it; this method
            // clears it only when the native call returns false or throws.
            this._isUpdatingFirmware = true;
            // The caller's handlers are stored before the native call because status and log
            // events can arrive through the callbacks at any point once it starts.
            this._fwUpdateCallbackAction = updateStatus;
            this._fwUpdateLogCallbackAction = logCallback;

            // WARNING ! These delegates must stay referenced until the firmware is done updating.
            this._firmwareUpdateCallback = this.FirmwareUpdateStatusCallback;
            this._firmwareUpdateLogCallback = this.FirmwareUpdateLoggerCallback;

            var started = false;
            try
            {
                // Runs synchronously on the caller's thread, unlike the Task-based wrappers. The
                // pid string is converted back to an integer for the native call.
                started = this._startFwUpdate(PidConverter.PidStringToInt(pid), binaryFile, folderPath, this._firmwareUpdateCallback, this._firmwareUpdateLogCallback);
                return started;
            }
            finally
            {
                // If the native start throws, started is still false here, so the flag is cleared.
                // Otherwise Dispose would keep skipping the FreeLibrary call.
                if (!started)
                {
                    this._isUpdatingFirmware = false;
                }
            }
        }

        /// <summary>
        /// Invoked from native code for each log line. Once Dispose has detached the handler during
        /// an update, lines are dropped.
        /// </summary>
        private void FirmwareUpdateLoggerCallback(int pid, string log)
        {
            this._fwUpdateLogCallbackAction?.Invoke(pid, log);
            return;
        }

        /// <summary>
        /// Maps the native status and result pair onto FirmwareUpdateState and
        /// FirmwareUpdateResult. Status 0 means progress, status 1 means completion, and any other
        /// status is reported as an unknown state. Completion and unknown both clear the busy flag,
        /// so Dispose and GetFirmwareVersion work again.
        /// </summary>
        private void FirmwareUpdateStatusCallback(int pid, int status, int result)
        {
            if (status == 0)
            {
                // During progress the raw result is passed as the last argument; for example,
                // status 0 with result 42 reports InProgress, InProgress, 42.
                this._fwUpdateCallbackAction?.Invoke(pid, FirmwareUpdateState.InProgress, FirmwareUpdateResult.InProgress, result);
                return;
            }
            else if (status == 1)
            {
                // Cleared before the handler runs, so a handler that disposes this object on
                // completion actually frees the library.
                this._isUpdatingFirmware = false;
                // Only result 1 counts as success, and it is reported with 100 as the last
                // argument.
                if (result == 1)
                {
                    this._fwUpdateCallbackAction?.Invoke(pid, FirmwareUpdateState.Finished, FirmwareUpdateResult.Success, 100);
                    return;
                }
                else if (result <= 17)
                {
                    this._fwUpdateCallbackAction?.Invoke(pid, FirmwareUpdateState.Error, (FirmwareUpdateResult)result, 100);
                    return;
                }
                else
                {
                    // Results above 17 are reported as Finished with UnknownError and the raw
                    // number; for example, result 20 yields Finished, UnknownError, 20.
                    this._fwUpdateCallbackAction?.Invoke(pid, FirmwareUpdateState.Finished, FirmwareUpdateResult.UnknownError, result);
                    return;
                }
            }

            // Should never be called
            this._isUpdatingFirmware = false;
            // Any status other than 0 or 1, for example 2 with result 3, yields UnkownState with
            // the result cast to FirmwareUpdateResult and repeated as the last argument.
            this._fwUpdateCallbackAction?.Invoke(pid, FirmwareUpdateState.UnkownState, (FirmwareUpdateResult)result, result);
            return;
        }

        /// <summary>
        /// Copies the string into a new char array and returns the pointer GetPointerFromArray
        /// gives for that copy, so nothing written through it reaches the original string.
        /// </summary>
        private unsafe char* GetPointerFromString(string str)
        {
            var chars = str.ToCharArray();
            return this.GetPointerFromArray(chars);
        }

        /// <summary>
        /// After GetPointerFromArray(ref chars) returns, str is rebuilt from the array. The
        /// caller's variable reflects the array as it was at that moment, not later writes through
        /// the pointer.
        /// </summary>
        private unsafe char* GetPointerFromString(ref string str)
        {
            var chars = str.ToCharArray();
            var ptr = this.GetPointerFromArray(ref chars);
            str = new string(chars);
            return ptr;
        }

        /// <summary>
        /// Returns true early when _initialized is set, without touching the handle. During
        /// construction that flag is still false, so the load always happens there.
        /// </summary>
        private bool LoadLibrary(string dllName, string rootPath = null)
        {
            if (this._initialized)
            {
                return true;
            }

            this.DllName = dllName;

            // A null root falls back to the seventh parent of the path of the assembly that
            // defines this type. A shallower path makes one of those Parent values null and throws
            // NullReferenceException.
            if (rootPath == null)
            {
                var dirInfo = new DirectoryInfo(Assembly.GetAssembly(this.GetType()).Location);
                rootPath = dirInfo.Parent.Parent.Parent.Parent.Parent.Parent.Parent.FullName;
            }

            this._rootPath = rootPath;
            // Path.Combine returns dllName alone when it is an absolute path, so rootPath is then
            // ignored.
            this._dllPath = Path.Combine(this._rootPath, this.DllName);

            // Existence is checked first, so a missing file yields DllNotFoundException naming the
            // full path, separate from the load failures below.
            if (!File.Exists(this._dllPath))
            {
                throw new DllNotFoundException($"{this._dllPath} not found");
            }

            this._dllPtr = Kernel32.LoadLibrary(this._dllPath);

            if (this._dllPtr == IntPtr.Zero)
            {
                var error = Marshal.GetLastWin32Error();
                // 193 is the Win32 code for a file that is not a valid image for the current
                // process, the result of loading a 64-bit library into a 32-bit process or the
                // reverse. That case gets the architecture hint.
                if (error == 193)
                {
                    throw new FileLoadException($"Could not load {this._dllPath} Errorcode: {error} make sure the Architecture of the Project matches the Architecture of the Dll (x64)");
                }

                throw new FileLoadException($"Could not load {this._dllPath} Errorcode: {error}");
            }

            // Always true at this point, since a zero handle has already thrown above.
            return this._dllPtr != IntPtr.Zero;
        }

        /// <summary>
        /// Resolves every export by name into its delegate field. A missing export leaves null
        /// instead of throwing, so a library with only part of the exports still loads, and each
        /// absent one surfaces later as NotImplementedException from its wrapper.
        /// </summary>
        private void LoadMethods()
        {
            if (this._initialized)
            {
                return;
            }

            // GetDelegate resolves against _dllPtr, so the library must be loaded first; the
            // constructor ensures this by calling LoadLibrary beforehand.
            if (this._dllPtr == IntPtr.Zero)
            {
                throw new Exception("Library not loaded yet");
            }

            this._setYAxisDpiForAllLevels = this.GetDelegate<Signatures.SetYAxisDpiForAllLevels>();
            this._setXAxisDpiForAllLevels = this.GetDelegate<Signatures.SetXAxisDpiForAllLevels>();
            this._setLedData = this.GetDelegate<Signatures.SetLedData>();
            this._calibrateLod = this.GetDelegate<Signatures.CalibrateLod>();

            this._getYAxisDpiForAllLevels = this.GetDelegate<Signatures.GetYAxisDpiForAllLevels>();
            this._getXAxisDpiForAllLevels = this.GetDelegate<Signatures.GetXAxisDpiForAllLevels>();

            this._setMacro = this.GetDelegate<Signatures.SetMacro>();
            this._getMacro = this.GetDelegate<Signatures.GetMacro>();

            this._initializeDevice = this.GetDelegate<Signatures.InitializeDevice>();
            this._onDeviceConnected = this.GetDelegate<Signatures.OnDeviceConnected>();
            this._setBatchEnable = this.GetDelegate<Signatures.SetBatchEnable>();
            this._apply = this.GetDelegate<Signatures.Apply>();

            this._getCurrentProfile = this.GetDelegate<Signatures.GetCurrentProfile>();
            this._getProfileCount = this.GetDelegate<Signatures.GetProfileCount>();

            this._getBattery = this.GetDelegate<Signatures.GetBattery>();
            this._isCableConnected = this.GetDelegate<Signatures.IsCableConnected>();
            this._isInCharging = this.GetDelegate<Signatures.IsInCharging>();
            this._setKeyData = this.GetDelegate<Signatures.SetKeyData>();
            this._getKeyData = this.GetDelegate<Signatures.GetKeyData>();

            this._setShortCut = this.GetDelegate<Signatures.SetShortCut>();
            this._getShortCut = this.GetDelegate<Signatures.GetShortCut>();
            this._setRemap = this.GetDelegate<Signatures.SetRemap>();
            this._getRemap = this.GetDelegate<Signatures.GetRemap>();
            this._setAllRemap = this.GetDelegate<Signatures.SetAllRemap>();
            this._getAllRemap = this.GetDelegate<Signatures.GetAllRemap>();
            this._getAllKeyData = this.GetDelegate<Signatures.GetAllKeyData>();

            this._setFunctionCallback = this.GetDelegate<Signatures.SetFunctionCallBack>();

            this._getFirmwareVersion = this.GetDelegate<Signatures.GetFirmwareVersion>();
            this._setDpiLevelEnable = this.GetDelegate<Signatures.SetDpiLevelEnable>();

            this._setUniqueId = this.GetDelegate<Signatures.SetUniqueID>();
            this._setYAxisDpiForLevel = this.GetDelegate<Signatures.SetYAxisDpiForLevel>();
            this._setXAxisDpiForLevel = this.GetDelegate<Signatures.SetXAxisDpiForLevel>();
            this._setDpiLevel = this.GetDelegate<Signatures.SetDpiLevel>();
            this._setPollingRate = this.GetDelegate<Signatures.SetPollingRate>();

            // This export and its getter below are looked up under the names SetDCU and GetDCU
            // rather than their delegate type names.
            this._setLod = this.GetDelegate<Signatures.SetLod>("SetDCU");
            this._setLedTimeout = this.GetDelegate<Signatures.SetLedTimeout>();
            this._setAngleSnapping = this.GetDelegate<Signatures.SetAngleSnapping>();
            this._setZeroDebounce = this.GetDelegate<Signatures.SetZeroDebounce>();
            this._setLightEffect = this.GetDelegate<Signatures.SetLightEffect>();
            this._setLightSpeed = this.GetDelegate<Signatures.SetLightSpeed>();
            this._setLightBrightness = this.GetDelegate<Signatures.SetLightBrightness>();
            this._setSingleLedData = this.GetDelegate<Signatures.SetSingleLedData>();
            this._setConfigurationVersion = this.GetDelegate<Signatures.SetConfigurationVersion>();
            this._reset = this.GetDelegate<Signatures.Reset>();

            this._getUniqueId = this.GetDelegate<Signatures.GetUniqueID>();
            this._getDeviceStatus = this.GetDelegate<Signatures.GetDeviceStatus>();
            this._getYAxisDpiForLevel = this.GetDelegate<Signatures.GetYAxisDpiForLevel>();
            this._getXAxisDpiForLevel = this.GetDelegate<Signatures.GetXAxisDpiForLevel>();
            this._getDpiLevel = this.GetDelegate<Signatures.GetDpiLevel>();
            this._getPollingRate = this.GetDelegate<Signatures.GetPollingRate>();
            this._getLedTimeout = this.GetDelegate<Signatures.GetLedTimeout>();
            this._getLedTimeoutEffect = this.GetDelegate<Signatures.GetLedTimeoutEffect>();
            this._getLod = this.GetDelegate<Signatures.GetLod>("GetDCU");
            this._getAngleSnapping = this.GetDelegate<Signatures.GetAngleSnapping>();
            this._getZeroDebounce = this.GetDelegate<Signatures.GetZeroDebounce>();
            this._getLedData = this.GetDelegate<Signatures.GetLedData>();
            this._getLightEffect = this.GetDelegate<Signatures.GetLightEffect>();
            this._getLightSpeed = this.GetDelegate<Signatures.GetLightSpeed>();
            this._getLightBrightness = this.GetDelegate<Signatures.GetLightBrightness>();
            this._getConfigurationVersion = this.GetDelegate<Signatures.GetConfigurationVersion>();

            this._onDeviceDisconnected = this.GetDelegate<Signatures.OnDeviceDisconnected>();

            this._setLedDirectControl = this.GetDelegate<Signatures.SetLedDirectControl>();
            this._updateLed = this.GetDelegate<Signatures.UpdateLed>();

            this._setAutoShutdown = this.GetDelegate<Signatures.SetAutoShutdown>();
            this._getToneVolume = this.GetDelegate<Signatures.GetToneVolume>();
            this._setToneVolume = this.GetDelegate<Signatures.SetToneVolume>();
            this._startFwUpdate = this.GetDelegate<Signatures.StartFWUpdate>();
            this._setMicMonitorEnabled = this.GetDelegate<Signatures.SetMicMonitorEncoderEnable>();

            this._setLogCallback = this.GetDelegate<Signatures.SetLogCallBack>();

            this._setCurrentProfile = this.GetDelegate<Signatures.SetCurrentProfile>();
            this._getDpiLevelEnable = this.GetDelegate<Signatures.GetDpiLevelEnable>();
            this._setProfileCount = this.GetDelegate<Signatures.SetProfileCount>();

            this._getDpiLevelEnable = this.GetDelegate<Signatures.GetDpiLevelEnable>();

            this._notImplemented = this.GetDelegate<Signatures.NotImplemented>();
        }

        /// <summary>
        /// Function used to load a delegate from the dynamic linked library
        /// </summary>
        /// <typeparam name="T">type of delegate to load</typeparam>
        /// <returns>Null if function could not be found, else the delegate loaded from the pointer provided by the dll</returns>
        private T GetDelegate<T>(string functionName = null) where T : Delegate
        {
            // dirty hack to find function name
            var fName = functionName;
            var t = typeof(T);
            if (functionName == null)
            {
                // Nested types print as Outer+Inner, so for Signatures.GetBattery the full name
                // ends in Signatures+GetBattery and yields the export name GetBattery. A delegate
                // type not nested in another class has no '+', and index 1 would throw.
                fName = t.ToString().Split('+')[1];
            }

            // GetProcAddress returns IntPtr.Zero for an export the module lacks, and that becomes
            // the null the wrappers test for.
            var delegatePtr = Kernel32.GetProcAddress(this._dllPtr, fName);
            if (delegatePtr != IntPtr.Zero)
            {
                // The delegate type T supplies the calling convention and marshalling used for
                // every later call through this pointer.
                return (T)Marshal.GetDelegateForFunctionPointer(delegatePtr, t);
            }
            else
            {
                return null;
            }
        }
    }
}
