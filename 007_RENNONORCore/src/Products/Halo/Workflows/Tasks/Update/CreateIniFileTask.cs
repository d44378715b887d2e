/*
 * Writes a version.ini into both the RX and the TX firmware directories. Each file lists the
 * firmware version as Major.Minor.Release and one entry per input file name that matches a .vtbhex
 * file there. Both directories must exist; a missing one fails the task terminally through
 * IsDirectoryExists, and StartExecution stops. An existing version.ini is left untouched.
 * OnFinished then forwards the secondary device and both directory paths from the inputs to the
 * outputs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace RENNONOR.Core.Products.Halo.Workflows.Tasks.Update
{
    public class CreateIniFileTask : BaseFWUpdateTask
    {
        private const string VTBHEX_REGEX_EXTENSION = "*.vtbhex";
        private const string INI_FILE_NAME = "version.ini";
        private string VTBRefex = "VTB.+vtbhex$";
        private string FWVersion { get; set; }

        protected override void StartExecution()
        {
            Logger.I($"CreateIniFileTask Intent: {AttemptCount}");

            base.StartExecution();

            Version ver = HaloProduct.LatestFirmwareVersion;
            // For example, Major 2, Minor 5 and Release 13 give "2.5.13".
            FWVersion = $"{ver.Major}.{ver.Minor}.{ver.Release}";

            List<string> txFWUpdateFiles = (List<string>)FirstInputMatchingKey("fwUpdateTXFiles");
            List<string> rxFWUpdateFiles = (List<string>)FirstInputMatchingKey("fwUpdateRXFiles");
            string txDirectoryPath = (string)FirstInputMatchingKey("txFWDirectory");
            string rxDirectoryPath = (string)FirstInputMatchingKey("rxFWDirectory");

            // The || stops at the first missing directory, so only one failure is raised even if
            // both are missing.
            if (!IsDirectoryExists(rxDirectoryPath) || !IsDirectoryExists(txDirectoryPath))
            {
                return;
            }

            AddRXIniFile(rxDirectoryPath, INI_FILE_NAME, rxFWUpdateFiles);
            // The same writer serves the TX directory with the TX file list.
            AddRXIniFile(txDirectoryPath, INI_FILE_NAME, txFWUpdateFiles);
            OnFinished();
        }
        protected override void OnFinished()
        {
            Logger.T();
            Output["secondaryDevice"] = (HaloProduct)FirstInputMatchingKey("secondaryDevice");
            Output["txFWDirectory"] = (string)FirstInputMatchingKey("txFWDirectory");
            Output["rxFWDirectory"] = (string)FirstInputMatchingKey("rxFWDirectory");
            base.OnFinished();
        }

        private void AddRXIniFile(string directoryPath, string fileName, List<string> keyFiles)
        {
            if (!IsDirectoryExists(directoryPath))
            {
                return;
            }

            // Directory.GetFiles returns full paths, so the matching below runs on the whole path,
            // not just the file name.
            string[] files = System.IO.Directory.GetFiles(directoryPath, VTBHEX_REGEX_EXTENSION);
            string iniFilePath = Path.Combine(directoryPath, fileName);
            Regex regex = new Regex(VTBRefex);

            // When the file already exists, nothing is written and its old version line stays.
            if (!File.Exists(iniFilePath))
            {
                using (StreamWriter sw = File.CreateText(iniFilePath))
                {
                    sw.WriteLine("[Version]");
                    sw.WriteLine("Version=" + FWVersion);
                    foreach (string key in files)
                    {
                        foreach (string file in keyFiles)
                        {
                            // Underscores are removed from both sides before the substring test,
                            // so an entry "A_1" matches VTBA1.vtbhex as well as VTB_A_1.vtbhex. A
                            // file that matches several entries yields several lines.
                            if (key.Replace("_", "").Contains(file.Replace("_", "")))
                            {
                                // The match runs from the first "VTB" anywhere in the full path,
                                // including directory names, to a trailing vtbhex. For example,
                                // .../fw/VTB_A_1.vtbhex gives the line A_1=VTB_A_1.vtbhex, and a
                                // path with no VTB writes nothing.
                                Match match = regex.Match(key);
                                if (match.Success)
                                {
                                    string line = file + "=" + match.Value;
                                    sw.WriteLine(line);
                                    Logger.Info("Adding " + line + " to " + INI_FILE_NAME);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Besides returning false, this fails the task terminally, so callers only need to stop.
        /// </summary>
        private bool IsDirectoryExists(string directoryPath)
        {
            if (!Directory.Exists(directoryPath))
            {
                Logger.E("DirectoryPath doesn't exists: " + directoryPath);
                Error error = new Error(GetType().Name, Error.CODE.INCONSISTENT_STATE, "DirectoryPath " + directoryPath + $" doesn't exists.");
                OnFailed(error, true);
                return false;
            }
            return true;
        }
    }
}
