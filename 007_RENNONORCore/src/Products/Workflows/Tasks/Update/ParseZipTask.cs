/*
 * Gives zip-parsing tasks a helper that reads one archive entry fully into a byte array.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Threading.Tasks;

namespace RENNONOR.Core.Products.Workflows.Tasks.Update
{
    /// <summary>
    /// Task for parsing a zip file.
    /// </summary>
    public abstract class ParseZipTask : ParseImageTask
    {
        /// <summary>
        /// Copies the entry's decompressed stream into memory and returns a copy of it; both
        /// streams are disposed on return, so the array outlives them.
        /// </summary>
        protected byte[] ByteArrayFromArchiveEntry(ZipArchiveEntry archiveEntry)
        {
            using (var entryStream = archiveEntry.Open())
                using (var streamReader = new MemoryStream())
                {
                    entryStream.CopyTo(streamReader);
                    return streamReader.ToArray();
                }
        }

    }
}
