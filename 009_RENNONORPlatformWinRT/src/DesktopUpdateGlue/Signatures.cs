/*
 * Declares the delegate types used to call functions in a native device library through function
 * pointers, and to hand managed callbacks back to it. Nearly every delegate takes a device
 * identifier first, and many also take a profile number and a key layer, so getters, setters and
 * events share one set of signatures. The attributes set the calling convention and decide how
 * booleans, strings and pointers cross the boundary. Delegates without UnmanagedFunctionPointer
 * use the platform default convention. Callback types such as LogCallBack, HotKeyFunctionCallback
 * and the firmware-update pair are passed as arguments to SetLogCallBack, SetFunctionCallBack and
 * StartFWUpdate.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace RENNONOR.Platform.WinRT.DesktopUpdateGlue
{
    /// <summary>
    /// Holds no fields and only groups the nested delegate types, which callers name as
    /// Signatures.Name.
    /// </summary>
    public struct Signatures
    {
        /// <summary>
        /// The I1 return attribute reads the native result as one byte, where nonzero means true;
        /// without it the marshaller would read a four-byte Win32 BOOL.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        internal delegate bool Apply(int pid);
        /// <summary>
        /// Results come back through CalibrationCallback as a status code and a one-byte finished
        /// flag. The managed delegate must stay referenced while native code may still call it, or
        /// the garbage collector can reclaim it.
        /// </summary>
        internal delegate void CalibrateLod(int pid, Signatures.CalibrationCallback callback);
        internal delegate void CalibrationCallback(int status, [MarshalAs(UnmanagedType.I1)] bool finished);
        /// <summary>
        /// The firmware-update callbacks are Cdecl, so the native caller must use that convention.
        /// They receive the device id with a state and a result code, or a log string.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void FirmwareUpdateCallback(int pid, int state, int result);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void FirmwareUpdateLogCallback(int pid, string log);
        /// <summary>
        /// GetAllKeyData and GetAllRemap return an IntPtr to a native block rather than a
        /// marshalled array, so the native side fixes its length and layout, and nothing in these
        /// signatures frees it.
        /// </summary>
        internal delegate IntPtr GetAllKeyData(int pid, int profileNum, byte layer);
        internal delegate IntPtr GetAllRemap(int pid, int profileNum, byte layer);
        [return: MarshalAs(UnmanagedType.I1)]
        internal delegate bool GetAngleSnapping(int pid, int profileNum);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate int GetBattery(int pid);
        internal delegate int GetConfigurationVersion(int pid);
        internal delegate int GetCurrentProfile(int pid);
        internal delegate int GetDeviceStatus(int pid);
        internal delegate int GetDpiLevel(int pid, int profileNum);
        [return: MarshalAs(UnmanagedType.I1)]
        internal delegate bool GetDpiLevelEnable(int pid, int profileNum, int dpiLevel);
        internal delegate int GetFirmwareVersion(int pid);
        internal delegate uint GetKeyData(int pid, int profileNum, int keyNo, byte layer);
        /// <summary>
        /// Fills four separate channel buffers r, g, b and a. No lengths are passed, so each buffer
        /// must hold as many bytes as the native code writes.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal unsafe delegate bool GetLedData(int pid, int profileNumber, byte* r, byte* g, byte* b, byte* a);
        internal delegate int GetLedTimeout(int pid, int profileNum);
        internal delegate int GetLedTimeoutEffect(int pid, int profileNum);
        internal delegate int GetLightBrightness(int pid, int profileNum);
        internal delegate int GetLightEffect(int pid, int profileNum);
        internal delegate int GetLightSpeed(int pid, int profileNum);
        internal delegate int GetLod(int pid);
        /// <summary>
        /// Native code writes into name, so the StringBuilder's capacity must be set before the
        /// call. The [Out] attribute on macroData copies native writes back into the managed array,
        /// whose length is not passed. LPTStr picks the string width from the platform.
        /// </summary>
        internal delegate int GetMacro(int pid, int profileNum, byte keyNo, byte layer, out byte macroType, out byte activate, [Out][MarshalAs(UnmanagedType.LPTStr)] StringBuilder name, out ushort loopCount, out ushort keyInfoCount, out byte timeBase, [Out] byte[] macroData);
        [return: MarshalAs(UnmanagedType.I1)]
        internal delegate bool GetNvidiaReflexMode(int pid);
        internal delegate int GetPollingRate(int pid, int profileNum);
        internal delegate int GetProfileCount(int pid);
        [return: MarshalAs(UnmanagedType.I1)]
        internal delegate Byte GetRemap(int pid, int profileNum, byte keyNo, byte layer);
        [return: MarshalAs(UnmanagedType.I1)]
        internal delegate bool GetShortCut(int pid, int profileNum, int keyNo, byte layer, out byte modifiers, out byte hidCode);
        internal delegate int GetToneVolume(int pid);
        internal delegate int GetUniqueID(int pid);
        /// <summary>
        /// Writes one int per DPI level into dpis. The caller supplies a pinned buffer, for example
        /// from fixed or stackalloc, that is large enough for every level.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal unsafe delegate void GetXAxisDpiForAllLevels(int pid, int profileNum, int* dpis);
        internal delegate int GetXAxisDpiForLevel(int pid, int profileNum, int dpiLevel);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal unsafe delegate void GetYAxisDpiForAllLevels(int pid, int profileNum, int* dpis);
        internal delegate int GetYAxisDpiForLevel(int pid, int profileNum, int dpiLevel);
        internal delegate int GetZeroDebounce(int pid);
        /// <summary>
        /// Receives a pointer into native memory, and its length is not part of the signature.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public unsafe delegate void HotKeyFunctionCallback(int pid, byte* information);
        [return: MarshalAs(UnmanagedType.I1)]
        internal delegate bool InitializeDevice(int pid);
        [return: MarshalAs(UnmanagedType.I1)]
        public delegate bool IsCableConnected(int pid);
        [return: MarshalAs(UnmanagedType.I1)]
        public delegate bool IsInCharging(int pid);
        /// <summary>
        /// The message arrives both as an ANSI string and as its length len.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void LogCallBack(int pid, [MarshalAs(UnmanagedType.LPStr)] string message, int len);
        internal delegate int NotImplemented(int pid);
        [return: MarshalAs(UnmanagedType.I1)]
        internal delegate bool OnDeviceConnected(int pid);
        /// <summary>
        /// This is the only delegate declared StdCall with SetLastError. The marshaller keeps the
        /// native error code after the call so that Marshal.GetLastWin32Error can read it.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall, SetLastError = true)]
        internal delegate void OnDeviceDisconnected(int pid);
        [return: MarshalAs(UnmanagedType.I1)]
        internal delegate bool Reset(int pid);
        /// <summary>
        /// Takes a pointer to the remap table for one profile layer. Its size is set by the native
        /// side, because no count is passed.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        internal unsafe delegate bool SetAllRemap(int pid, int profileNum, byte layer, byte* datas);
        [return: MarshalAs(UnmanagedType.I1)]
        internal delegate bool SetAngleSnapping(int pid, int profileNum, [MarshalAs(UnmanagedType.I1)] bool on);
        [return: MarshalAs(UnmanagedType.I1)]
        internal delegate bool SetAutoShutdown(int pid, int secs);
        [return: MarshalAs(UnmanagedType.I1)]
        internal delegate bool SetBatchEnable(int pid, [MarshalAs(UnmanagedType.I1)] bool enable);
        [return: MarshalAs(UnmanagedType.I1)]
        internal delegate bool SetConfigurationVersion(int pid, int versionNr);
        [return: MarshalAs(UnmanagedType.I1)]
        internal delegate bool SetCurrentProfile(int pid, int profileNum);
        [return: MarshalAs(UnmanagedType.I1)]
        internal delegate bool SetDpiLevel(int pid, int profileNum, int level);
        [return: MarshalAs(UnmanagedType.I1)]
        internal delegate bool SetDpiLevelEnable(int pid, int profile, int dpiLevel, [MarshalAs(UnmanagedType.I1)] bool enable);
        /// <summary>
        /// SetFunctionCallBack registers a managed delegate, and native code keeps only its
        /// function pointer. The delegate instance must therefore stay rooted for as long as it can
        /// be called.
        /// </summary>
        internal delegate void SetFunctionCallBack(int pid, Signatures.HotKeyFunctionCallback callBack);
        [return: MarshalAs(UnmanagedType.I1)]
        internal delegate bool SetKeyData(int pid, int profileNum, byte keyNo, uint function, byte layer);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal unsafe delegate bool SetLedData(int pid, int profileNumber, byte* r, byte* g, byte* b, byte* a);
        [return: MarshalAs(UnmanagedType.I1)]
        internal delegate bool SetLedDirectControl(int pid, [MarshalAs(UnmanagedType.I1)] bool enable);
        [return: MarshalAs(UnmanagedType.I1)]
        internal delegate bool SetLedTimeout(int pid, int profileNum, int effectID, int timeout);
        [return: MarshalAs(UnmanagedType.I1)]
        internal delegate bool SetLightBrightness(int pid, int profileNum, int brightness);
        [return: MarshalAs(UnmanagedType.I1)]
        internal delegate bool SetLightEffect(int pid, int profileNum, int effectID);
        [return: MarshalAs(UnmanagedType.I1)]
        internal delegate bool SetLightSpeed(int pid, int profileNum, int speed);
        [return: MarshalAs(UnmanagedType.I1)]
        internal delegate bool SetLod(int pid, int level);
        /// <summary>
        /// The LogCallBack given here follows the same lifetime rule as the hotkey callback: keep
        /// it referenced while logging can occur.
        /// </summary>
        internal delegate void SetLogCallBack(int pid, Signatures.LogCallBack callback);
        /// <summary>
        /// Mirrors GetMacro's parameter order, but passes the name by value and the macro bytes as
        /// a raw pointer instead of out parameters and an array.
        /// </summary>
        internal unsafe delegate int SetMacro(int pid, int profileNum, byte keyNo, byte layer, byte macroType, byte activate, [MarshalAs(UnmanagedType.LPTStr)] string name, ushort loopCount, ushort keyInfoCount, byte timeBase, byte* macroData);
        /// <summary>
        /// The enable parameter has no MarshalAs, so it is marshalled as a four-byte Win32 BOOL,
        /// unlike the one-byte flags used elsewhere.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public delegate bool SetMicMonitorEncoderEnable(int pid, bool enable);
        [return: MarshalAs(UnmanagedType.I1)]
        internal delegate bool SetNvidiaReflexMode(int pid, [MarshalAs(UnmanagedType.I1)] bool enable);
        [return: MarshalAs(UnmanagedType.I1)]
        internal delegate bool SetPollingRate(int pid, int profileNum, int pollingRate);
        [return: MarshalAs(UnmanagedType.I1)]
        internal delegate bool SetProfileCount(int pid, int newProfileCount);
        [return: MarshalAs(UnmanagedType.I1)]
        internal delegate bool SetRemap(int pid, int profileNum, byte keyNo, byte hidCode, byte layer);
        [return: MarshalAs(UnmanagedType.I1)]
        internal delegate bool SetShortCut(int pid, int profileNum, int keyNo, byte layer, byte modifiers, byte hidCode);
        /// <summary>
        /// Sets one LED by index with the color passed by value, so no buffer or pinning is
        /// involved.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        internal delegate bool SetSingleLedData(int pid, int LedNum, byte r, byte g, byte b, byte a);
        [return: MarshalAs(UnmanagedType.I1)]
        internal delegate bool SetToneVolume(int pid, int toneVolume);
        [return: MarshalAs(UnmanagedType.I1)]
        internal delegate bool SetUniqueID(int pid, int id);
        /// <summary>
        /// Reads one int per DPI level from dpis, matching the layout that GetXAxisDpiForAllLevels
        /// writes.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal unsafe delegate bool SetXAxisDpiForAllLevels(int pid, int profileNum, int* dpis);
        [return: MarshalAs(UnmanagedType.I1)]
        internal delegate bool SetXAxisDpiForLevel(int pid, int profileNum, int dpiLevel, int dpi);
        /// <summary>
        /// This is the Y-axis counterpart of SetXAxisDpiForAllLevels, with the same buffer rules.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal unsafe delegate bool SetYAxisDpiForAllLevels(int pid, int profileNum, int* dpis);
        [return: MarshalAs(UnmanagedType.I1)]
        internal delegate bool SetYAxisDpiForLevel(int pid, int profileNum, int dpiLevel, int dpi);
        [return: MarshalAs(UnmanagedType.I1)]
        internal delegate bool SetZeroDebounce(int pid, int debounceTime);
        /// <summary>
        /// Passes the firmware file and folder paths as ANSI strings, together with both callbacks.
        /// The callbacks must stay alive until native code stops calling them.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal delegate bool StartFWUpdate(int pid, [MarshalAs(UnmanagedType.LPStr)] string binFile, [MarshalAs(UnmanagedType.LPStr)] string folder, Signatures.FirmwareUpdateCallback callback, Signatures.FirmwareUpdateLogCallback logCallback);
        /// <summary>
        /// Takes a single combined color buffer, unlike the per-channel buffers of SetLedData. Its
        /// length is not passed.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal unsafe delegate bool UpdateLed(int pid, byte* colorData);
    }
}
