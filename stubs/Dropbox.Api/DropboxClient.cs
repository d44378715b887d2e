// Stand-in for the unserved Dropbox.Api package (DropboxClient, Files.UploadAsync, UploadArg). Nothing
// leaves the machine: the Dropbox account is a local folder, DROPBOX_ROOT, else rennonor/dropbox in the
// temp folder, and an upload to "/a/b.zip" writes that folder's a/b.zip. The access token is required,
// as the real client requires it, and is not checked further.
using System;
using System.IO;
using System.Threading.Tasks;
using Dropbox.Api.Files;

namespace Dropbox.Api
{
    public class DropboxClient : IDisposable
    {
        public DropboxClient(string oauth2AccessToken)
        {
            if (string.IsNullOrEmpty(oauth2AccessToken))
                throw new ArgumentNullException(nameof(oauth2AccessToken));
            Files = new FilesUserRoutes(RootFolder);
        }

        public static string RootFolder =>
            Environment.GetEnvironmentVariable("DROPBOX_ROOT") ?? Path.Combine(Path.GetTempPath(), "rennonor", "dropbox");

        public FilesUserRoutes Files { get; }

        public void Dispose()
        {
        }
    }
}

namespace Dropbox.Api.Files
{
    public class UploadArg
    {
        public UploadArg(string path)
        {
            Path = path ?? throw new ArgumentNullException(nameof(path));
        }

        public string Path { get; }
    }

    public class FileMetadata
    {
        public FileMetadata(string pathDisplay, ulong size)
        {
            PathDisplay = pathDisplay;
            Size = size;
        }

        public string PathDisplay { get; }
        public ulong Size { get; }
    }

    public class FilesUserRoutes
    {
        readonly string _root;

        internal FilesUserRoutes(string root)
        {
            _root = root;
        }

        // Dropbox paths start with "/"; one that does not, or that climbs out of the account, is refused.
        public async Task<FileMetadata> UploadAsync(UploadArg uploadArg, Stream body)
        {
            var path = uploadArg.Path;
            if (!path.StartsWith("/"))
                throw new ArgumentException($"path \"{path}\" must start with \"/\"", nameof(uploadArg));
            var root = Path.GetFullPath(_root);
            var target = Path.GetFullPath(Path.Combine(root, path.TrimStart('/')));
            if (!target.StartsWith(root + Path.DirectorySeparatorChar))
                throw new ArgumentException($"path \"{path}\" is outside the account", nameof(uploadArg));
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            using (var file = File.Create(target))
                await body.CopyToAsync(file);
            return new FileMetadata(path, (ulong)new FileInfo(target).Length);
        }
    }
}
