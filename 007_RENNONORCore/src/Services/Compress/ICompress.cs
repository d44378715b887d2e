/*
 * File service that compresses per a CompressObject, extracts a file, or reads a file as bytes.
 */
namespace RENNONOR.Core.Services.Compress
{
    public interface ICompress
    {
        bool CompressFiles(CompressObject data);

        byte[] ExtractFile(string filePath);

        byte[] ConvertFileToByteArray(string filePath);
    }
}
