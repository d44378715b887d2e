/*
 * Unpacks a firmware zip held in the "buffer" input and emits the raw image bytes for the next
 * task. For an AirChattyProduct one entry is taken and output as "rightImage". For any other
 * product type, two entries are picked by name and output as "leftImage" and "rightImage". In both
 * cases, entries under "__MACOSX" or whose names begin with "." are skipped. A missing buffer is a
 * terminal LOGIC failure, while missing images are an IO failure that is not marked terminal.
 */
using System;
using System.IO;
using System.IO.Compression;
using RENNONOR.Core.Products.Workflows.Tasks.Update;

namespace RENNONOR.Core.Products.Air.Workflows.Tasks.Update
{
	public class ParseImageTask: ParseZipTask
    {
        protected override void StartExecution()
        {
            Logger.D();

            var data = (byte[])this.FirstInputMatchingKey("buffer");
                
            if (data != null)
            {
                var mem = new System.IO.MemoryStream();
                mem.Write(data, 0, data.Length);
                // Write leaves the position at the end of the stream, so the stream is rewound
                // before ZipArchive reads it.
                mem.Seek(0, SeekOrigin.Begin);

                var zip = new ZipArchive(mem);
           
                byte[] leftImage = null;
                byte[] rightImage = null;
                // This is an exact type comparison, so a subclass of AirChattyProduct would take
                // the two-image branch.
                if (this.FirstInputMatchingKey("product").GetType() == typeof(AirChattyProduct))
                {
                    if(zip.Entries.Count >= 1)
                    {
                        rightImage = GetAirChattyByteArray(data.Length, zip);
                    }
                    if (rightImage != null)
					{
                        Logger.D("FW image decompressed.");
                        Output["rightImage"] = rightImage;
                        OnFinished();
                    }          
                    else
					{
                        Error err = new Error(GetType().Name, Error.CODE.IO, "Zip archive missing .img file.");
                        OnFailed(err);
                    }
                }
                else
                {
                    // With fewer than two entries the search is skipped and the task fails below;
                    // having two entries still does not guarantee that both sides are found.
                    if (zip.Entries.Count >= 2)
					{
                        var tuple = GetAirPearlBytesArray(data.Length, zip);
                        leftImage = tuple.Item1;
                        rightImage = tuple.Item2;
                    }

                    if (leftImage != null && rightImage != null)
					{
                        Logger.D("FW images decompressed.");
                        Output["leftImage"] = leftImage;
                        Output["rightImage"] = rightImage;
                        OnFinished();
                    }
                    else
                    {
                        Error err = new Error(GetType().Name, Error.CODE.IO, "Zip archive missing one or more .img files.");
                        OnFailed(err);
                    }
                }      
            }
            else
            {
                Error err = new Error(GetType().Name, Error.CODE.LOGIC, "No 'buffer' input.");
                OnFailed(err, true);
            }
        }

        private byte[] GetAirChattyByteArray(int bufferLength, ZipArchive zip)
		{
            // The first qualifying entry whose name contains "ACT-RX" is returned, without
            // checking for a .img extension; any later matches are ignored.
            foreach (ZipArchiveEntry entry in zip.Entries)
            {
                String name = entry.FullName;
                if (!name.Contains("__MACOSX") && !name.StartsWith(".") && name.Contains("ACT-RX"))
                {
                    return ByteArrayFromArchiveEntry(entry);
                }
            }
            return null;
        }

        private Tuple<byte[], byte[]> GetAirPearlBytesArray(int bufferLength, ZipArchive zip)
		{
            byte[] leftImage = null;
            byte[] rightImage = null;
            // Each matching entry overwrites the previous one for its side, so the last match read
            // wins. A name holding both "_L_" and "_R_" counts as left.
            foreach (ZipArchiveEntry entry in zip.Entries)
            {
                String name = entry.FullName;
                //.img is case insensitive
                if (name.EndsWith(".img", StringComparison.OrdinalIgnoreCase) &&
                    !name.Contains("__MACOSX") &&
                   !name.StartsWith("."))
                {
                    //Expecting left and right to be .img
                    if (name.Contains("_L_"))
                    {
                        leftImage = ByteArrayFromArchiveEntry(entry);
                    }
                    else if (name.Contains("_R_"))
                    {
                        rightImage = ByteArrayFromArchiveEntry(entry);
                    }
                }
            }

            return Tuple.Create(leftImage, rightImage);
        }
    }
}
