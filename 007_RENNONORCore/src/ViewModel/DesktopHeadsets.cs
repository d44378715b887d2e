/*
 * Four headset values numbered 0 to 3; Longbow is the default.
 */
namespace RENNONOR.Core.ViewModel
{
    public enum DesktopHeadsets
    {
        Longbow,
        Dagger,
        HaloX,
        HaloP
    }
}
