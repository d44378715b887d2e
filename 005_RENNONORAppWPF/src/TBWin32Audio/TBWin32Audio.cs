/*
 * P/Invoke bindings to a native Win32 library for reading and setting playback, microphone and
 * sidetone volume and mute state on a device selected by vid and pid. Every entry point uses the
 * cdecl convention and returns a TB_WIN32AUDIO_STATUS. Getters write their result through a ref
 * parameter, while setters take the new value directly. InitializeCOM and UninitializeCOM are
 * exposed alongside them, and String turns a status into text.
 */
using System.Runtime.InteropServices;

namespace RENNONOR.App.WPF.TBWin32Audio
{
    /// <summary>
    /// Abstract with only static members, so it acts as a holder for the bindings and is never
    /// instantiated.
    /// </summary>
    public abstract class TBWin32Audio
    {
        #region Native
        /// <summary>
        /// The loader resolves this DLL on the first call to any binding; if the DLL cannot be
        /// found, that call throws DllNotFoundException.
        /// </summary>
        private const string NativeLibrary = "RENNONOR.native.Win32.dll";

        [DllImport(NativeLibrary, EntryPoint = "InitializeCOM", CallingConvention = CallingConvention.Cdecl)]
        public static extern TB_WIN32AUDIO_STATUS InitializeCOM();

        [DllImport(NativeLibrary, EntryPoint = "UninitializeCOM", CallingConvention = CallingConvention.Cdecl)]
        public static extern TB_WIN32AUDIO_STATUS UninitializeCOM();

        /// <summary>
        /// The percentage is passed by ref, so the caller supplies a variable that the native
        /// function writes into; the returned status tells whether that happened.
        /// </summary>
        [DllImport(NativeLibrary, EntryPoint = "GetPlaybackVolume", CallingConvention = CallingConvention.Cdecl)]
        public static extern TB_WIN32AUDIO_STATUS GetPlaybackVolume(ushort vid, ushort pid, ref float percentage);

        [DllImport(NativeLibrary, EntryPoint = "SetPlaybackVolume", CallingConvention = CallingConvention.Cdecl)]
        public static extern TB_WIN32AUDIO_STATUS SetPlaybackVolume(ushort vid, ushort pid, float percentage);

        /// <summary>
        /// By default, bool is marshalled as a 4-byte Win32 BOOL, in both ref and by-value forms,
        /// so the native side must use that width.
        /// </summary>
        [DllImport(NativeLibrary, EntryPoint = "GetPlaybackMuted", CallingConvention = CallingConvention.Cdecl)]
        public static extern TB_WIN32AUDIO_STATUS GetPlaybackMuted(ushort vid, ushort pid, ref bool muted);

        [DllImport(NativeLibrary, EntryPoint = "SetPlaybackMuted", CallingConvention = CallingConvention.Cdecl)]
        public static extern TB_WIN32AUDIO_STATUS SetPlaybackMuted(ushort vid, ushort pid, bool muted);

        [DllImport(NativeLibrary, EntryPoint = "GetMicVolume", CallingConvention = CallingConvention.Cdecl)]
        public static extern TB_WIN32AUDIO_STATUS GetMicVolume(ushort vid, ushort pid, ref float percentage);

        [DllImport(NativeLibrary, EntryPoint = "SetMicVolume", CallingConvention = CallingConvention.Cdecl)]
        public static extern TB_WIN32AUDIO_STATUS SetMicVolume(ushort vid, ushort pid, float percentage);

        [DllImport(NativeLibrary, EntryPoint = "GetMicMuted", CallingConvention = CallingConvention.Cdecl)]
        public static extern TB_WIN32AUDIO_STATUS GetMicMuted(ushort vid, ushort pid, ref bool muted);

        [DllImport(NativeLibrary, EntryPoint = "SetMicMuted", CallingConvention = CallingConvention.Cdecl)]
        public static extern TB_WIN32AUDIO_STATUS SetMicMuted(ushort vid, ushort pid, bool muted);

        [DllImport(NativeLibrary, EntryPoint = "GetSidetoneVolume", CallingConvention = CallingConvention.Cdecl)]
        public static extern TB_WIN32AUDIO_STATUS GetSidetoneVolume(ushort vid, ushort pid, ref float percentage);

        [DllImport(NativeLibrary, EntryPoint = "SetSidetoneVolume", CallingConvention = CallingConvention.Cdecl)]
        public static extern TB_WIN32AUDIO_STATUS SetSidetoneVolume(ushort vid, ushort pid, float percentage);

        [DllImport(NativeLibrary, EntryPoint = "GetSidetoneMuted", CallingConvention = CallingConvention.Cdecl)]
        public static extern TB_WIN32AUDIO_STATUS GetSidetoneMuted(ushort vid, ushort pid, ref bool muted);

        [DllImport(NativeLibrary, EntryPoint = "SetSidetoneMuted", CallingConvention = CallingConvention.Cdecl)]
        public static extern TB_WIN32AUDIO_STATUS SetSidetoneMuted(ushort vid, ushort pid, bool muted);
        #endregion

        #region Method
        /// <summary>
        /// Maps a status to its name. FAILED_INIT has no case of its own, so it falls through to
        /// default and reads UNKNOWN_FAILURE, as do 0xFFFF and any unlisted value.
        /// </summary>
        public static string String(TB_WIN32AUDIO_STATUS status)
        {
            switch (status)
            {
                case TB_WIN32AUDIO_STATUS.OK:
                    return "OK";
                case TB_WIN32AUDIO_STATUS.DEVICE_NOT_FOUND:
                    return "DEVICE_NOT_FOUND";
                case TB_WIN32AUDIO_STATUS.PART_NOT_FOUND:
                    return "PART_NOT_FOUND";
                case TB_WIN32AUDIO_STATUS.ENDPOINT_NOT_FOUND:
                    return "ENDPOINT_NOT_FOUND";
                default:
                    return "UNKNOWN_FAILURE";
            }
        }
        #endregion

        /// <summary>
        /// These values must match the native return codes, because the enum, with its default int
        /// size, is the marshalled return type of every binding.
        /// </summary>
        public enum TB_WIN32AUDIO_STATUS
        {
            OK = 0,
            DEVICE_NOT_FOUND = 1,
            PART_NOT_FOUND = 2,
            ENDPOINT_NOT_FOUND = 3,
            FAILED_INIT = 4,
            UNKNOWN_FAILURE = 0xFFFF
        }
    }
}
