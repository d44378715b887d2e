/*
 * Encrypts or decrypts a file in place by launching an external tool at directoryTool, with
 * "encrypt" or "decrypt" and the same path as both input and output. It returns true as soon as
 * the process starts, without waiting for it or checking its result. It returns false when
 * directoryPath is null or empty, when the tool file doesn't exist, or when starting the process
 * throws; a throw is also logged.
 */
using System;
using System.IO;
using System.Diagnostics;
using RENNONOR.Core;
using RENNONOR.Core.Services.DecryptVTBHex;

namespace RENNONOR.App.WPF.EncryptVTBHex
{
    public class EncryptVTBHexManager : IEncryptVTBHexService
    {
        public bool DecryptFile(string fileName, string directoryPath, string directoryTool = null)
        {
            return StartCommand(fileName, directoryPath, false, directoryTool);
        }

        public bool EncryptFile(string fileName, string directoryPath, string directoryTool = null)
        {
            return StartCommand(fileName, directoryPath, true, directoryTool);
        }

        bool StartCommand(string fileName, string directoryPath, bool isEncrypt, string directoryTool = null)
        {
            try
            {
                if (!string.IsNullOrEmpty(directoryPath)) {
                    // File.Exists returns false for a null path, so omitting directoryTool yields
                    // false.
                    if (File.Exists(directoryTool))
                    {
                        var start = new ProcessStartInfo();
                        start.FileName = directoryTool;
                        var finalPath = Path.Combine(directoryPath, fileName);
                        var command = isEncrypt ? "encrypt" : "decrypt";
                        // For example, directory "d" and file "a.bin" give: encrypt "d\a.bin"
                        // "d\a.bin".
                        start.Arguments = $"{command} \"{finalPath}\" \"{finalPath}\"";
                        Process process = Process.Start(start);
                        return true;
                    }
                }
                return false;
            }
            catch (Exception e)
            {
                Logger.E($"Exception while trying to decrypt {fileName} ex{e}");
                return false;
            }
        }
    }
}
