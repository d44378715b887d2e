/*
 * Reads, overwrites and appends binary files under the app's personal folder, and passes the
 * interface's UTF-8 file operations on to the shared base class. Initialize must run first,
 * because it sets the storage root that every path is built on. Each operation returns null on
 * success and an Error otherwise.
 */
using System;
using System.Collections.Generic;
using System.IO;
using RENNONOR.Platform;
using RENNONOR.Utilities;

namespace RENNONOR.Android.DependencyService
{
	public class FilesystemManager : BaseFilesystemManager, IFilesystemManager
    {
		/// <summary>
		/// Stays null until Initialize is called.
		/// </summary>
		private string LocalStoragePath { get; set; }

		public FilesystemManager ()
		{
		}

        public void Initialize()
		{
			LocalStoragePath = Environment.GetFolderPath (Environment.SpecialFolder.Personal);
		}

		/// <summary>
		/// Reads the whole file into data in one pass. A missing file, or a null storage root that
		/// makes Path.Combine throw, is caught and returned as an UNKNOWN error with data set to
		/// null.
		/// </summary>
		public override Error ReadBinaryLocalFile(string name, out List<byte> data)
		{
			try {
				var path = Path.Combine(LocalStoragePath, name);

				if (path != null) {
					// FileShare.ReadWrite lets the file open while other handles are reading or
					// writing it.
					using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) {
						var length = (int)stream.Length;
						var array = new byte[length];

						stream.Seek(0, SeekOrigin.Begin);
						stream.Read(array, 0, length);

						data = array.ByteList();
					}

					return null;
				} else {
					data = null;
                    return new Error(GetType().Name, Error.CODE.READ_ERROR, string.Format("Failed to open FileStream for path: {0}", path));
				}
			} catch (Exception e) {
				data = null;
				return new Error(GetType().Name, Error.CODE.UNKNOWN, string.Format("Failed to open FileStream for name: {0}, Exception: {1}", name, e.ToString()));
			}
		}

		/// <summary>
		/// Unlike the read and append paths this has no try/catch, so exceptions from opening or
		/// writing the file reach the caller.
		/// </summary>
		public override Error WriteBinaryLocalFile(string name, List<byte> data)
		{
			var path = Path.Combine(LocalStoragePath, name);

			if (path != null) {
				// FileMode.Create truncates an existing file, so its previous contents are
				// replaced rather than merged.
				using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.ReadWrite)) {
					stream.Seek(0, SeekOrigin.Begin);
					stream.Write (data.ByteArray(), 0, data.Count);
					stream.Close ();
				}
			} else {
				return new Error(GetType().Name, Error.CODE.READ_ERROR, string.Format("Failed to open FileStream for path: {0}", path));
			}

			return null;
		}

		/// <summary>
		/// Creates the file if it is absent. Exceptions are logged and returned as an Error.
		/// </summary>
		public override Error AppendBinaryLocalFile(string name, List<byte> data)
		{
			var path = Path.Combine(LocalStoragePath, name);

			if (path != null) {
				try {
					using (FileStream stream = new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite)) {
						// Seeking to the end makes each write land after the existing bytes; on a
						// newly created file the end and the start are the same position.
						stream.Seek(0, SeekOrigin.End);
						stream.Write (data.ByteArray(), 0, data.Count);
						stream.Close ();
					}
				} catch (Exception e) {
					Logger.E ("AppendBinaryLocalFile(name, data): " + e.Message);
					return new Error(GetType().Name, Error.CODE.UNKNOWN, string.Format("Failed to append to FileStream for name: {0}, Exception: {1}", name, e.ToString()));
				}
			} else {
				return new Error(GetType().ToString(), Error.CODE.READ_ERROR, string.Format("Failed to open FileStream for path: {0}", path));
			}

			return null;
		}

		/// <summary>
		/// Returns the full path for name under the storage root, or null while Initialize has not
		/// yet set that root.
		/// </summary>
		public string LocalFilePath(string name)
		{
			if (LocalStoragePath != null) {
				var path = Path.Combine(LocalStoragePath, name);

				if (path != null) {
					return path;
				}
			}

			return null;
		}

        /// <summary>
        /// The explicit interface members below only delegate to the base class implementations.
        /// </summary>
        System.Text.UTF8Encoding IFilesystemManager.UTF8ncoding
        {
            get
            {
                return base.UTF8ncoding;
            }

            set
            {
                base.UTF8ncoding = value;
            }
        }

        Error IFilesystemManager.ReadUTF8TemporaryFile(string name, out string text)
        {
            return base.ReadUTF8TemporaryFile(name, out  text);
        }

        Error IFilesystemManager.WriteUTF8TemporaryFile(string name, string text)
        {
            return base.WriteUTF8TemporaryFile(name, text);
        }

        Error IFilesystemManager.AppendUTF8TemporaryFile(string name, string text)
        {
            return base.AppendUTF8TemporaryFile(name, text);
        }

        Error IFilesystemManager.ReadUTF8LocalFile(string name, out string text)
        {
            return base.ReadUTF8LocalFile(name, out text);
        }

        Error IFilesystemManager.WriteUTF8LocalFile(string name, string text)
        {
            return base.WriteUTF8LocalFile(name, text);
        }

        Error IFilesystemManager.AppendUTF8LocalFile(string name, string text)
        {
            return base.AppendUTF8LocalFile(name, text);
        }
    }
}
