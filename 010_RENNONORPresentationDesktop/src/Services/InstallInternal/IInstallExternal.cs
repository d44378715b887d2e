/*
 * Starts an installation from the given path string.
 */
namespace RENNONOR.Presentation.Desktop.Services.InstallInternal
{
    public interface IInstallExternal
    {
        void InstallFromPath(string path);
    }
}
