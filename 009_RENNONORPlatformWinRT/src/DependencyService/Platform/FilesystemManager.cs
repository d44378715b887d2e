/*
 * Reads, writes and appends whole binary files in a local storage folder or any given folder, and
 * builds full paths under that folder or the system temp folder. Initialize must run first because
 * it sets the local storage folder that the local-file methods combine with the file name. Until
 * then, LocalFilePath returns null and Path.Combine throws on the null folder. Binary data travels
 * as List<byte> and is converted by the Utilities helpers at the stream boundary. The local-file
 * methods report failures as Error values, with null meaning success, and the UTF-8 variants are
 * handed to the base class.
 */
using System;
using System.Collections.Generic;
using System.IO;
using RENNONOR.Core;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Utilities;
using Utilities = RENNONOR.Core.Utilities.Utilities;

namespace RENNONOR.Platform.WinRT.DependencyService.Platform
{
    public abstract class FilesystemManager : BaseFilesystemManager, IFilesystemManager
    {
        /// <summary>
        /// Evaluated on every access, so it follows the current process temp folder instead of a
        /// cached value.
        /// </summary>
        public override string TemporaryDirectoryPath => Path.GetTempPath();
        /// <summary>
        /// Null until Initialize runs; LocalFilePath checks it, but the read, write and append
        /// methods pass it straight to Path.Combine.
        /// </summary>
        private string LocalStoragePath { get; set; }

        public FilesystemManager() {}
		
        /// <summary>
        /// FileMode.Create truncates an existing file, so the result holds exactly data.Count
        /// bytes; writing 3 bytes over a 10-byte file leaves 3 bytes. The combined path is returned
        /// so the caller can find the file, and stream exceptions are not caught here.
        /// </summary>
        public string WriteBinaryFile(string name, string path, List<byte> data) {
            var fqPath = Path.Combine(path, name);
            if (fqPath == null) {
                return string.Empty;
            }

            using (var destination = new FileStream(fqPath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
            {
                destination.Seek(0, SeekOrigin.Begin);
                destination.Write(Utilities.ByteArray(data), 0, data.Count);
                destination.Close();
                return fqPath;
            }
        }

        public void Initialize () {
		    // The per-user local application data folder, against which every local-file name is
		    // resolved.
		    LocalStoragePath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
        }
		
		/// <summary>
		/// LocalFilePath: Path of the named file in the application's local storage directory
		/// </summary>
		public string LocalFilePath( string name) {
            if (LocalStoragePath != null) {
                var fqPath = Path.Combine(LocalStoragePath, name);
                if (fqPath != null) {
                    return fqPath;
                }
            }

            return null;
		}
		
        public string TemporaryFilePath(string name) {
            if (TemporaryDirectoryPath != null) {
                var fqPath = Path.Combine(TemporaryDirectoryPath, name);
                if (fqPath != null) {
                    return fqPath;
                }
            }

            return null;
        }

        /// <summary>
        /// Attempts to read the specified local file, as specified by name as binary data.
        /// </summary>
        /// <param name="name">Name.</param>
        /// <param name="data">Data.</param>
        public override Error ReadBinaryLocalFile(string name, out List<byte> data) {
            try {
                var fqPath = Path.Combine(LocalStoragePath, name);
                
                if (fqPath != null) {
                    // Any exception here, such as ArgumentNullException from Path.Combine before
                    // Initialize or a missing file, is caught below and returned as a RERAISE
                    // error with data set to null.
                    using (FileStream SourceStream = new FileStream(fqPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)){
                        // The whole file is read into one array sized from the stream length.
                        var length = (int)SourceStream.Length;
                        byte [] temp = new byte[length];
                        SourceStream.Seek (0, SeekOrigin.Begin);
                        SourceStream.Read (temp, 0, length);
                        
                        data = Utilities.ByteList(temp);
                        return null;
                    }
                }

                data = null;
                return new Error( this.GetType().Name, Error.CODE.FILESYSTEM_MANAGER_FILE_UNEXPECTED, string.Format("Failed to open FileStream for path: {0}", fqPath));
            } catch (Exception e) {
                data = null;
                return new Error( this.GetType().Name, Error.CODE.RERAISE, string.Format("Failed to open FileStream for name: {0}, Exception: {1}", name, e.ToString() ) );
            }
        }

        public override Error AppendBinaryLocalFile(string name, List<byte> data) {
            var fqPath = Path.Combine(LocalStoragePath, name);
            if (fqPath != null) {
                // OpenOrCreate plus the seek to the end adds data after the existing contents, or
                // creates the file if it is absent; unlike the read path, exceptions reach the
                // caller.
                using (var destination = new FileStream(fqPath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite))
                {
                    destination.Seek(0, SeekOrigin.End);
                    destination.Write(Utilities.ByteArray(data), 0, data.Count);
                    destination.Close();
                }
            }
            else {
                return new Error( this.GetType().Name, Error.CODE.FILESYSTEM_MANAGER_FILE_UNEXPECTED, string.Format("Failed to open FileStream for path: {0}", fqPath));
            }
            return null;
        }

        /// <summary>
        /// Writes the binary local file.
        /// </summary>
        /// <param name="name">Name.</param>
        /// <param name="data">Data.</param>
        public override Error WriteBinaryLocalFile(string name, List<byte> data) {
            var fqPath = Path.Combine(LocalStoragePath, name);
            if (fqPath != null) {
                // Create truncates, so the file's old contents are replaced, not extended.
                using (FileStream SourceStream = new FileStream(fqPath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite)){
                    SourceStream.Seek (0, SeekOrigin.Begin);
                    SourceStream.Write (Utilities.ByteArray(data), 0, data.Count);
                    SourceStream.Close ();
                }
            }
            else {
                return new Error( this.GetType().Name, Error.CODE.FILESYSTEM_MANAGER_FILE_UNEXPECTED, string.Format("Failed to open FileStream for path: {0}", fqPath));
            }
            return null;
        }

        /// <summary>
        /// Calls through IFilesystemManager reach BaseFilesystemManager's UTF-8 methods directly
        /// via base, so a derived class's override of them is not used on this path.
        /// </summary>
        Error IFilesystemManager.WriteUTF8LocalFile(string name, string text) {
            return base.WriteUTF8LocalFile(name, text);
        }

        Error IFilesystemManager.AppendUTF8LocalFile(string name, string text) {
            return base.AppendUTF8LocalFile(name, text);
        }

        Error IFilesystemManager.ReadUTF8LocalFile(string name, out string text) {
            return base.ReadUTF8LocalFile(name, out text);
        }

        Error IFilesystemManager.WriteUTF8TemporaryFile(string name, string text) {
            return base.WriteUTF8TemporaryFile(name, text);
        }

        Error IFilesystemManager.ReadUTF8TemporaryFile(string name, out string text) {
            return base.ReadUTF8TemporaryFile(name, out text);
        }

        Error IFilesystemManager.AppendUTF8TemporaryFile(string name, string text) {
            return base.AppendUTF8TemporaryFile(name, text);
        }
    }
}
