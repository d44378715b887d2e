/*
 * Unpacks the TX firmware archive: the txBuffer bytes are opened as an in-memory zip and extracted
 * to a new temporary directory, published as txFWDirectory, while both input buffers are forwarded
 * unchanged.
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
    class ParseTXImageTask : ParseZipTask
    {
        protected override void StartExecution()
        {
            Logger.D();
            Output["txBuffer"] = FirstInputMatchingKey("txBuffer");
            // Unlike the RX task, this task does not forward txFWDirectory, because it is the task
            // that creates it.
            Output["rxBuffer"] = FirstInputMatchingKey("rxBuffer");

            var buffer = (byte[])FirstInputMatchingKey("txBuffer");
            if (null != buffer)
            {
                var memStream = new MemoryStream();
                memStream.Write(buffer, 0, buffer.Length);
                memStream.Seek(0, SeekOrigin.Begin);
                var zipArchive = new ZipArchive(memStream);

                // The threshold here is 6 entries, against 9 for RX: 6 or more are extracted to
                // tx_<new GUID> under the temporary directory, while 5 fails with an IO error.
                if (zipArchive.Entries.Count >= 6)
                {
                    var filePath = Path.Combine(DependencyService.Get<IFilesystemManager>().TemporaryDirectoryPath, $"tx_{Guid.NewGuid()}");
                    Output["txFWDirectory"] = filePath;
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
                // A missing txBuffer is a LOGIC error reported with true, while a short archive is
                // reported with false.
                var error = new Error(GetType().Name, Error.CODE.LOGIC, "No '$txBuffer' input.");
                OnFailed(error, true);
            }
        }
    }
}
