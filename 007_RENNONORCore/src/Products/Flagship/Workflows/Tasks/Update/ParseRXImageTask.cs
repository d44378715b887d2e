/*
 * Unpacks the RX firmware archive. It forwards the TX and RX buffers and the TX firmware directory
 * from its inputs, opens the rxBuffer bytes as an in-memory zip, and extracts it to a fresh
 * temporary directory whose path it publishes as rxFWDirectory.
 */
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Workflows.Tasks.Update;
using System;
using System.IO;
using System.IO.Compression;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace RENNONOR.Core.Products.Flagship.Workflows.Tasks.Update
{
    class ParseRXImageTask : ParseZipTask
    {
        protected override void StartExecution()
        {
            Logger.D();
            // Forwarding keeps txBuffer, rxBuffer and txFWDirectory in this task's output next to
            // rxFWDirectory.
            Output["txBuffer"] = FirstInputMatchingKey("txBuffer");
            Output["rxBuffer"] = FirstInputMatchingKey("rxBuffer");
            Output["txFWDirectory"] = FirstInputMatchingKey("txFWDirectory");

            var buffer = (byte[])FirstInputMatchingKey("rxBuffer");
            if (null != buffer)
            {
                var memStream = new MemoryStream();
                memStream.Write(buffer, 0, buffer.Length);
                memStream.Seek(0, SeekOrigin.Begin);
                var zipArchive = new ZipArchive(memStream);

                // Only the number of entries is checked, not their names: an archive with 9 or
                // more entries is extracted, while one with 8 fails with an IO error. The
                // directory name rx_<new GUID> keeps each run separate.
                if (zipArchive.Entries.Count >= 9)
                {
                    var filePath = Path.Combine(DependencyService.Get<IFilesystemManager>().TemporaryDirectoryPath, $"rx_{Guid.NewGuid()}");
                    Output["rxFWDirectory"] = filePath;
                    zipArchive.ExtractToDirectory(filePath);
                    OnFinished();
                }
                else
                {
                    var error = new Error(GetType().Name, Error.CODE.IO, "Zip archive missing one or more files.");
                    OnFailed(error, false);
                }
            }
            else
            {
                // A missing rxBuffer fails with a LOGIC error and passes true to OnFailed, unlike
                // the short-archive case above, which passes false.
                var error = new Error(GetType().Name, Error.CODE.LOGIC, "No '$rxBuffer' input.");
                OnFailed(error, true);
            }
        }
    }
}
