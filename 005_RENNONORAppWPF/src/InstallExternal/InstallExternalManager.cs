/*
 * Starts the file at the given path as a new process with the argument -silent and does not wait
 * for it to finish. If the file is not found it only logs an error. Registered as the dependency
 * service for IInstallExternal.
 */
#region Usings

using System.Diagnostics;
using System.IO;
using RENNONOR.Core;
using RENNONOR.Presentation.Desktop.Services.InstallInternal;

#endregion

[assembly: Xamarin.Forms.Dependency(typeof(RENNONOR.App.WPF.InstallExternal.InstallExternalManager))]

namespace RENNONOR.App.WPF.InstallExternal
{
    public class InstallExternalManager : IInstallExternal
    {
        #region Methods

        public void InstallFromPath(string fullPath)
        {
            // File.Exists is false for a null or empty path, so such a path is logged as not
            // found.
            if (File.Exists(fullPath))
            {
                var processInfo = new ProcessStartInfo {
                    FileName  = fullPath,
                    Arguments = "-silent"
                };

                Process.Start(processInfo); //install

                return;
            }

            Logger.Error("File not found");
        }

        #endregion
    }
}
