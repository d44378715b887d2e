namespace RENNONOR.Platform.WinRT.DesktopUpdateGlue
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The pointers FirmwareCommunication hands to the native library. Each array is copied into a
    /// pinned array (one the garbage collector never moves) that this instance keeps for its
    /// lifetime, so the pointer stays valid while the library uses it. The ref overloads put the
    /// pinned copy in the caller's variable, so what the library writes through the pointer is what
    /// the caller reads afterwards.
    /// </summary>
    public partial class FirmwareCommunication
    {
        private readonly List<Array> _pinnedArrays = new List<Array>();

        private unsafe int* GetPointerFromArray(int[] array)
        {
            var pinned = this.Pin(array);
            fixed (int* p = pinned)
            {
                return p;
            }
        }

        private unsafe int* GetPointerFromArray(ref int[] array)
        {
            array = this.Pin(array);
            fixed (int* p = array)
            {
                return p;
            }
        }

        private unsafe byte* GetPointerFromArray(byte[] array)
        {
            var pinned = this.Pin(array);
            fixed (byte* p = pinned)
            {
                return p;
            }
        }

        private unsafe char* GetPointerFromArray(char[] array)
        {
            var pinned = this.Pin(array);
            fixed (char* p = pinned)
            {
                return p;
            }
        }

        private unsafe char* GetPointerFromArray(ref char[] array)
        {
            array = this.Pin(array);
            fixed (char* p = array)
            {
                return p;
            }
        }

        private T[] Pin<T>(T[] array)
        {
            var pinned = GC.AllocateArray<T>(array.Length, pinned: true);
            Array.Copy(array, pinned, array.Length);
            lock (this._pinnedArrays)
            {
                this._pinnedArrays.Add(pinned);
            }

            return pinned;
        }
    }
}
