using RENNONOR.Core.Services.InstallExternal;
using Xamarin.Forms;

namespace RENNONOR.Presentation.Desktop.Services.InstallInternal
{
    /// <summary>
    /// Core's IInstallerExternal on the desktop: hands the file to the host's IInstallExternal (005
    /// InstallExternalManager starts the installer).
    /// </summary>
    public class InstallExternalManager : IInstallerExternal
    {
        public void InstallExternal(string fullpath)
        {
            DependencyService.Get<IInstallExternal>().InstallFromPath(fullpath);
        }
    }
}
