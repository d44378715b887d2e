/*
 * Builds a zip file in the app's local storage from a list of image files plus one text file that
 * it writes first. It also reads files back as byte arrays. The filesystem helper is fetched
 * lazily from DependencyService and set back to null after successful work, so the next operation
 * resolves it again. CompressFiles resolves the zip path before calling SaveText, because SaveText
 * clears the helper field.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using Xamarin.Forms;
using RENNONOR.Core.Platform;

namespace RENNONOR.Core.Services.Compress
{
    public class CompressManager : ICompress
    {
        /// <summary>
        /// Resolved on demand by each method. It is cleared on the success paths of CompressFiles,
        /// SaveText and ConvertFileToByteArray, but left set when an exception or error path
        /// returns early.
        /// </summary>
        private IFilesystemManager _filesystemManager;

        public CompressManager()
        {

        }
        
        public bool CompressFiles(CompressObject compressObject)
        {
             try
             {
                 // A null request returns false before any service is resolved.
                 if (compressObject == null)
                 {
                     return false;
                 }

                 if (_filesystemManager == null)
                 {
                     _filesystemManager = DependencyService.Get<IFilesystemManager>();
                 }

                 string encodedFileName = _filesystemManager.LocalFilePath(compressObject.ZipName);
                 // The zip path must be taken first, because SaveText sets _filesystemManager to
                 // null. SaveText returns null on failure.
                 string fileTextPath = SaveText(compressObject.TextInfo, compressObject.TextFileName);

                 // ZipArchiveMode.Create opens the file as a new file and fails if it already
                 // exists, so an old archive is removed first.
                 if (File.Exists(encodedFileName))
                 {
                     File.Delete(encodedFileName);
                 }

                 using (ZipArchive archive = ZipFile.Open(encodedFileName, ZipArchiveMode.Create))
                 {
                     // Entries are named by file name only, so images with the same name in
                     // different folders produce entries with the same name. A null ImagesPath
                     // throws here and ends in the catch, which returns false.
                     foreach (var path in compressObject.ImagesPath)
                     {
                         archive.CreateEntryFromFile(path, Path.GetFileName(path), CompressionLevel.Optimal);
                     }

                     // If SaveText returned null, this call throws and the method returns false
                     // from the catch.
                     archive.CreateEntryFromFile(fileTextPath, Path.GetFileName(fileTextPath), CompressionLevel.Optimal);
                 }
                 
                 _filesystemManager = null;
                 // Success is judged only by whether the zip file exists once the archive has been
                 // disposed.
                 return File.Exists(encodedFileName);

             }
             catch (Exception e)
             {
                 Logger.E($"CompressFile: {e}");
                 return false;
             }
        }

        /// <summary>
        /// Reads a file that sits beside this assembly. For example, with location ".../Core.dll"
        /// and module "Core.dll", the name "a.bin" gives ".../a.bin". Returns null for an empty
        /// name or a missing file.
        /// </summary>
        public byte[] ExtractFile(string fileName)
        {
            if (String.IsNullOrEmpty(fileName))
            {
                return null;
            }
            Assembly assembly = IntrospectionExtensions.GetTypeInfo(typeof(CompressManager)).Assembly;
            string path = assembly.Location.Replace (assembly.ManifestModule.Name, fileName);
            if (_filesystemManager == null)
            {
                _filesystemManager = DependencyService.Get<IFilesystemManager>();
            }
            if (File.Exists(path))
            {
                return File.ReadAllBytes(path);
            }

            return null;
        }

        public byte[] ConvertFileToByteArray(string fileName)
        {
            if (_filesystemManager == null)
            {
                _filesystemManager = DependencyService.Get<IFilesystemManager>();
            }

            // A non-null Error means the read failed. The method then logs it and returns null,
            // leaving the helper field set.
            Error error = _filesystemManager.ReadBinaryLocalFile(fileName, out List<byte> localData);
            if (error != null)
            {
                Logger.E($"ConvertDataToStream: {error}");
                return null;
            }

            if (localData == null)
            {
                return null;
            }
            _filesystemManager = null;
            return localData.ToArray();
        }

        /// <summary>
        /// Overwrites any file of the same name in local storage and returns its full path. It
        /// returns null if writing fails or the file is not present afterwards.
        /// </summary>
        private string SaveText(string text, string fileName)
        {
            try
            {
                if (_filesystemManager == null)
                {
                    _filesystemManager = DependencyService.Get<IFilesystemManager>();
                }

                string path = _filesystemManager.LocalFilePath(fileName); 
                if(File.Exists(path))
                {
                    File.Delete(path);
                }

                File.WriteAllText(path, text);
                _filesystemManager = null;
                if(File.Exists(path))
                {
                    return path;
                }
                return null;
            }
            catch (Exception e)
            {
                Logger.E($"SaveText: {e}");
                return null;
            }
        }
    }
    /// <summary>
    /// ZipName and TextFileName are resolved through LocalFilePath, while each ImagesPath entry is
    /// passed to the zip as given.
    /// </summary>
    public class CompressObject
    {
        public string ZipName { get; set; }

        public string TextInfo { get; set; }

        public string TextFileName { get; set; }

        public List<string> ImagesPath { get; set; }

    }
}
