// Stand-in for Xamarin.Essentials.MediaPicker (the served netstandard build throws). Picking a photo takes
// the newest image in the stand-in pictures folder (XAMARIN_ESSENTIALS_PICTURES, else Pictures beside the
// preferences file); with no image there the pick ends as a cancelled one does, with null.
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public class MediaPickerOptions
    {
    }

    public class FileBase
    {
        internal FileBase(string fullPath)
        {
            FullPath = fullPath;
        }

        public string FullPath { get; }
    }

    public class FileResult : FileBase
    {
        internal FileResult(string fullPath)
            : base(fullPath)
        {
        }
    }

    public static class MediaPicker
    {
        static readonly string[] ImageExtensions = { ".jpg", ".jpeg", ".png", ".gif", ".bmp", ".heic", ".webp" };

        internal static string PicturesDirectory =>
            Environment.GetEnvironmentVariable("XAMARIN_ESSENTIALS_PICTURES")
            ?? Path.Combine(Path.GetDirectoryName(Path.GetFullPath(Preferences.FilePath)), "Pictures");

        public static Task<FileResult> PickPhotoAsync(MediaPickerOptions options)
        {
            var folder = new DirectoryInfo(PicturesDirectory);
            var newest = folder.Exists
                ? folder.GetFiles()
                    .Where(f => ImageExtensions.Contains(f.Extension.ToLowerInvariant()))
                    .OrderByDescending(f => f.LastWriteTimeUtc)
                    .FirstOrDefault()
                : null;
            return Task.FromResult(newest == null ? null : new FileResult(newest.FullName));
        }
    }
}
