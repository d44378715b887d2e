using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace RENNONOR.Core.Platform
{
    /// <summary>
    /// What the hosts' filesystem managers share (008 on Android, 009 on Windows): a host gives the
    /// binary local-file access; the temporary files, the UTF-8 text files, copying and removing are
    /// built here on top of it. A failure comes back as an Error (or false), not as an exception.
    /// </summary>
    public abstract class BaseFilesystemManager
    {
        /// <summary>
        /// Text files are written as UTF-8 without a byte order mark.
        /// </summary>
        static readonly Encoding UTF8 = new UTF8Encoding(false);

        public virtual string TemporaryDirectoryPath => Path.GetTempPath();

        public abstract Error WriteBinaryLocalFile(string name, List<byte> data);

        public abstract Error AppendBinaryLocalFile(string name, List<byte> data);

        public abstract Error ReadBinaryLocalFile(string name, out List<byte> data);

        public virtual Error WriteBinaryTemporaryFile(string name, List<byte> data)
        {
            return WriteFile(TemporaryPath(name), data, FileMode.Create);
        }

        public virtual Error AppendBinaryTemporaryFile(string name, List<byte> data)
        {
            return WriteFile(TemporaryPath(name), data, FileMode.Append);
        }

        public virtual Error ReadBinaryTemporaryFile(string name, out List<byte> data)
        {
            try
            {
                data = new List<byte>(File.ReadAllBytes(TemporaryPath(name)));
                return null;
            }
            catch (Exception e)
            {
                data = null;
                return new Error(GetType().Name, Error.CODE.FILE_ERROR, $"Failed to read temporary file '{name}': {e.Message}");
            }
        }

        public Error WriteUTF8LocalFile(string name, string text)
        {
            return WriteBinaryLocalFile(name, Bytes(text));
        }

        public Error AppendUTF8LocalFile(string name, string text)
        {
            return AppendBinaryLocalFile(name, Bytes(text));
        }

        public Error ReadUTF8LocalFile(string name, out string text)
        {
            var error = ReadBinaryLocalFile(name, out List<byte> data);
            text = error == null && data != null ? UTF8.GetString(data.ToArray()) : null;
            return error;
        }

        public Error WriteUTF8TemporaryFile(string name, string text)
        {
            return WriteBinaryTemporaryFile(name, Bytes(text));
        }

        public Error AppendUTF8TemporaryFile(string name, string text)
        {
            return AppendBinaryTemporaryFile(name, Bytes(text));
        }

        public Error ReadUTF8TemporaryFile(string name, out string text)
        {
            var error = ReadBinaryTemporaryFile(name, out List<byte> data);
            text = error == null && data != null ? UTF8.GetString(data.ToArray()) : null;
            return error;
        }

        /// <summary>
        /// Copies a file over any file already at dstPath; false if the copy fails.
        /// </summary>
        public virtual bool CopyFileInto(string srcPath, string dstPath)
        {
            try
            {
                File.Copy(srcPath, dstPath, true);
                return true;
            }
            catch (Exception e)
            {
                Logger.E($"Failed to copy '{srcPath}' to '{dstPath}': {e.Message}");
                return false;
            }
        }

        /// <summary>
        /// False if the file is not there or cannot be removed.
        /// </summary>
        public virtual bool RemoveFile(string srcPath)
        {
            try
            {
                if (!File.Exists(srcPath))
                    return false;
                File.Delete(srcPath);
                return true;
            }
            catch (Exception e)
            {
                Logger.E($"Failed to remove '{srcPath}': {e.Message}");
                return false;
            }
        }

        string TemporaryPath(string name) => Path.Combine(TemporaryDirectoryPath, name);

        static List<byte> Bytes(string text) => new List<byte>(UTF8.GetBytes(text ?? string.Empty));

        Error WriteFile(string path, List<byte> data, FileMode mode)
        {
            try
            {
                using (var stream = new FileStream(path, mode, FileAccess.Write, FileShare.ReadWrite))
                {
                    stream.Write(data.ToArray(), 0, data.Count);
                }
                return null;
            }
            catch (Exception e)
            {
                return new Error(GetType().Name, Error.CODE.FILE_ERROR, $"Failed to write '{path}': {e.Message}");
            }
        }
    }
}
