/*
 * Encrypts or decrypts a named file in a directory; the tool directory is optional and defaults to
 * null.
 */
namespace RENNONOR.Core.Services.DecryptVTBHex
{
    public interface IEncryptVTBHexService
    {
        bool DecryptFile(string fileName, string directoryPath, string directoryTool = null);

        bool EncryptFile(string fileName, string directoryPath, string directoryTool = null);
    }
}
