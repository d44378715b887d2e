/*
 * Exposes the app's version and build strings as read-only text for platform code.
 */
namespace RENNONOR.Platform {
    public interface IBuildInfo {
        string VersionString { get; }
        string BuildString { get; }
    }
}
