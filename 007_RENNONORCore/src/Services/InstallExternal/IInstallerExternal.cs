/*
 * Platform service that installs from the given full path.
 */
namespace RENNONOR.Core.Services.InstallExternal
{
    public interface IInstallerExternal
    {
        void InstallExternal(string fullpath);
    }
}
