/*
 * Provides Android file storage for the app: each name is joined to a local storage folder, the
 * user's Documents special folder, and the file there is read, written or appended as bytes,
 * removed or copied. Initialize must run before the other calls, because LocalStoragePath starts
 * null and Path.Combine throws on a null first argument. The byte methods report failures as an
 * Error object and return null on success. The interface's UTF-8 and temporary-file members
 * forward to the base class.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Xamarin.Forms;
using RENNONOR.Core;
using RENNONOR.Core.Platform;
using RENNONOR.Platform.Android.DependencyService;

[assembly: Dependency(typeof(FilesystemManager))]
namespace RENNONOR.Platform.Android.DependencyService
{
    public class FilesystemManager : BaseFilesystemManager, IFilesystemManager
    {
        /// <summary>
        /// Set only by Initialize. Until then, LocalFilePath returns null, ReadBinaryLocalFile
        /// returns an EXCEPTION error, and the other path-building methods throw.
        /// </summary>
        private string LocalStoragePath { get; set; } = null;

        public void Initialize()
        {
            LocalStoragePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
        }
        //Local File
        public override Error ReadBinaryLocalFile(string name, out List<byte> data)
        {
            // Path building and all file access run inside the try, so any failure comes back as
            // an EXCEPTION error with data set to null instead of a thrown exception.
            try
            {
                string path = System.IO.Path.Combine(LocalStoragePath, name);

                if (path != null)
                {
                    using (FileStream file = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        // The file length is cast to int and the whole file is read into one
                        // buffer of that size. For example, a 1,024-byte file yields a
                        // 1,024-element list.
                        var total = (int)file.Length;
                        var bytes = new byte[total];

                        file.Seek(0, SeekOrigin.Begin);
                        file.Read(bytes, 0, (int)total);
                        data = RENNONOR.Core.Utilities.Utilities.ByteList(bytes);
                    }
                }
                else
                {
                    data = null;
                    return new Error(GetType().Name, Error.CODE.FILE_ERROR, $"Failed to open FileStream for path: {path}");
                }
                return null;
            }
            catch (System.Exception exc)
            {
                data = null;
                return new Error(GetType().Name, Error.CODE.EXCEPTION, $"Failed to open FileStream for name: {name}, Exception: {exc.ToString()}");
            }
        }

        /// <summary>
        /// Nothing here is caught, unlike the read and append methods, so IO errors and a null data
        /// list reach the caller as exceptions.
        /// </summary>
        public override Error WriteBinaryLocalFile(string name, List<byte> data)
        {
            string path = System.IO.Path.Combine(LocalStoragePath, name);

            if (path != null)
            {
                // FileMode.Create truncates an existing file, so the new bytes replace the old
                // content entirely.
                using (FileStream file = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
                {
                    file.Seek(0, SeekOrigin.Begin);
                    file.Write(RENNONOR.Core.Utilities.Utilities.ByteArray(data), 0, data.Count);
                    file.Close();
                }
            }
            else
            {
                return new Error(GetType().Name, Error.CODE.FILE_ERROR, $"Failed to open FileStream for path: {path}");
            }
            return null;
        }

        public override Error AppendBinaryLocalFile(string name, List<byte> data)
        {
            string path = System.IO.Path.Combine(LocalStoragePath, name);

            if (path != null)
            {
                try
                {
                    // OpenOrCreate plus the seek to End keeps the existing bytes and adds the new
                    // ones after them; a missing file is created and starts empty.
                    using (FileStream file = new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite))
                    {
                        file.Seek(0, SeekOrigin.End);
                        // A null data throws inside the try and is logged and returned as an
                        // EXCEPTION error.
                        file.Write(RENNONOR.Core.Utilities.Utilities.ByteArray(data), 0, data.Count);
                        file.Close();
                    }
                }
                catch (Exception exc)
                {
                    Logger.E("AppendBinaryLocalFile(name, data): " + exc.Message);
                    // Failures return an error so callers can tell that the append did not happen.
                    return new Error(GetType().Name, Error.CODE.EXCEPTION, $"Failed to append to FileStream for name: {name}, Exception: {exc.ToString()}");
                }
            }
            else
            {
                // The error source here is the full type name, whereas the other methods use the
                // short name.
                return new Error(GetType().ToString(), Error.CODE.FILE_ERROR, $"Failed to open FileStream for path: {path}");
            }
            return null;
        }

		/// <summary>
		/// Returns the full path for a name inside local storage, or null when Initialize has not
		/// run yet.
		/// </summary>
		public string LocalFilePath(string name)
        {
            if (LocalStoragePath != null)
            {
                var path = System.IO.Path.Combine(LocalStoragePath, name);

                if (path != null)
                {
                    return path;
                }
            }
            return null;
        }

        /// <summary>
        /// RemoveFile and CopyFileInto turn bare names into full local-storage paths before calling
        /// the base class, so callers pass names, not paths.
        /// </summary>
        public override bool RemoveFile(string fileName)
        {
            return base.RemoveFile(Path.Combine(LocalStoragePath, fileName));
        }

        public override bool CopyFileInto(string srcFilename, string dstFilename)
        {
            return base.CopyFileInto(Path.Combine(LocalStoragePath, srcFilename), Path.Combine(LocalStoragePath, dstFilename));
        }

        public string TemporaryFilePath(string name)
        {
            throw new Exception("Not implemented!");
        }

        /// <summary>
        /// The explicit interface members only forward to the base-class implementations of the
        /// same names.
        /// </summary>
        Error IFilesystemManager.WriteUTF8LocalFile(string name, string text)
        {
            return base.WriteUTF8LocalFile(name, text);
        }

        Error IFilesystemManager.AppendUTF8LocalFile(string name, string text)
        {
            return base.AppendUTF8LocalFile(name, text);
        }

        Error IFilesystemManager.ReadUTF8LocalFile(string name, out string text)
        {
            return base.ReadUTF8LocalFile(name, out text);
        }

        Error IFilesystemManager.WriteUTF8TemporaryFile(string name, string text)
        {
            return base.WriteUTF8TemporaryFile(name, text);
        }

        Error IFilesystemManager.ReadUTF8TemporaryFile(string name, out string text)
        {
            return base.ReadUTF8TemporaryFile(name, out text);
        }

        Error IFilesystemManager.AppendUTF8TemporaryFile(string name, string text)
        {
            return base.AppendUTF8TemporaryFile(name, text);
        }
    }
}
