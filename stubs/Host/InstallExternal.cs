// Stand-in for 005's InstallExternalManager (starts the downloaded installer with -silent): nothing can run
// a Windows installer here, so the installer is logged and kept in Installed, the files handed over.
using System.Collections.Generic;
using System.IO;
using RENNONOR.Core;
using RENNONOR.Presentation.Desktop.Services.InstallInternal;

namespace RENNONOR.Host.Platform
{
    public sealed class InstallExternal : IInstallExternal
    {
        public static List<string> Installed { get; } = new List<string>();

        public void InstallFromPath(string path)
        {
            if (!File.Exists(path))
            {
                Logger.Error("File not found");
                return;
            }
            Logger.I($"Installing {path} -silent");
            lock (Installed)
                Installed.Add(path);
        }
    }
}
