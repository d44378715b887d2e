// Stand-in for the host's IFilesystemManager (008's on Android, 009's on Windows): the app's local files
// and its temporary files are two folders of this run, "files" and "temp" under FormsHost.DataDirectory.
// As on the hosts, a name is taken relative to its folder (an absolute path stays as it is), the local
// folder is known only after Initialize, a write replaces the file and an append adds to its end, and a
// failure comes back as an Error (or false) instead of an exception.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using RENNONOR.Core;
using RENNONOR.Core.Platform;

namespace RENNONOR.Host.Platform
{
    public sealed class FilesystemManager : IFilesystemManager
    {
        static readonly Encoding UTF8 = new UTF8Encoding(false);

        readonly object _lock = new object();
        string _localStoragePath;

        public void Initialize()
        {
            var path = Path.Combine(FormsHost.DataDirectory, "files");
            Directory.CreateDirectory(path);
            _localStoragePath = path;
        }

        // Null until Initialize has run.
        public string LocalFilePath(string name) => _localStoragePath == null ? null : Path.Combine(_localStoragePath, name);

        public string TemporaryDirectoryPath
        {
            get
            {
                var path = Path.Combine(FormsHost.DataDirectory, "temp");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public string TemporaryFilePath(string name) => Path.Combine(TemporaryDirectoryPath, name);

        public Error WriteBinaryLocalFile(string name, List<byte> data) => Write(LocalFilePath(name), name, () => data.ToArray(), false);

        public Error AppendBinaryLocalFile(string name, List<byte> data) => Write(LocalFilePath(name), name, () => data.ToArray(), true);

        public Error ReadBinaryLocalFile(string name, out List<byte> data) => Read(LocalFilePath(name), name, out data);

        public Error WriteBinaryTemporaryFile(string name, List<byte> data) => Write(TemporaryFilePath(name), name, () => data.ToArray(), false);

        public Error AppendBinaryTemporaryFile(string name, List<byte> data) => Write(TemporaryFilePath(name), name, () => data.ToArray(), true);

        public Error ReadBinaryTemporaryFile(string name, out List<byte> data) => Read(TemporaryFilePath(name), name, out data);

        public Error WriteUTF8LocalFile(string name, string text) => Write(LocalFilePath(name), name, () => UTF8.GetBytes(text), false);

        public Error AppendUTF8LocalFile(string name, string text) => Write(LocalFilePath(name), name, () => UTF8.GetBytes(text), true);

        public Error ReadUTF8LocalFile(string name, out string text) => ReadText(LocalFilePath(name), name, out text);

        public Error WriteUTF8TemporaryFile(string name, string text) => Write(TemporaryFilePath(name), name, () => UTF8.GetBytes(text), false);

        public Error ReadUTF8TemporaryFile(string name, out string text) => ReadText(TemporaryFilePath(name), name, out text);

        public Error AppendUTF8TemporaryFile(string name, string text) => Write(TemporaryFilePath(name), name, () => UTF8.GetBytes(text), true);

        // Both paths are taken relative to the local folder, as 008 does; the destination is replaced.
        public bool CopyFileInto(string srcPath, string dstPath)
        {
            try
            {
                lock (_lock)
                    File.Copy(LocalPath(srcPath), LocalPath(dstPath), true);
                return true;
            }
            catch (Exception e)
            {
                Logger.E($"CopyFileInto({srcPath}, {dstPath}): {e.Message}");
                return false;
            }
        }

        // False when there was no such file or it could not be removed.
        public bool RemoveFile(string srcPath)
        {
            try
            {
                var path = LocalPath(srcPath);
                lock (_lock)
                {
                    if (!File.Exists(path))
                        return false;
                    File.Delete(path);
                }
                return true;
            }
            catch (Exception e)
            {
                Logger.E($"RemoveFile({srcPath}): {e.Message}");
                return false;
            }
        }

        string LocalPath(string name) =>
            LocalFilePath(name) ?? throw new InvalidOperationException("FilesystemManager.Initialize has not run.");

        Error Write(string path, string name, Func<byte[]> content, bool append)
        {
            if (path == null)
                return new Error(GetType().Name, Error.CODE.FILE_ERROR, $"No local folder yet (Initialize has not run) for name: {name}");
            try
            {
                var bytes = content();
                lock (_lock)
                    using (var file = new FileStream(path, append ? FileMode.Append : FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
                        file.Write(bytes, 0, bytes.Length);
                return null;
            }
            catch (Exception e)
            {
                return new Error(GetType().Name, Error.CODE.EXCEPTION, $"Failed to write FileStream for name: {name}, Exception: {e}");
            }
        }

        Error Read(string path, string name, out List<byte> data)
        {
            data = null;
            if (path == null)
                return new Error(GetType().Name, Error.CODE.FILE_ERROR, $"No local folder yet (Initialize has not run) for name: {name}");
            try
            {
                lock (_lock)
                    data = new List<byte>(File.ReadAllBytes(path));
                return null;
            }
            catch (Exception e)
            {
                return new Error(GetType().Name, Error.CODE.EXCEPTION, $"Failed to open FileStream for name: {name}, Exception: {e}");
            }
        }

        Error ReadText(string path, string name, out string text)
        {
            var error = Read(path, name, out var data);
            text = error == null ? UTF8.GetString(data.ToArray()) : null;
            return error;
        }
    }
}
