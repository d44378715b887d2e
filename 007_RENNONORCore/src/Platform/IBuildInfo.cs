/*
 * Exposes the version and build strings.
 */
namespace RENNONOR.Core.Platform
{
	public interface IBuildInfo
	{
		string VersionString { get; }

		string BuildString { get; }
	}
}
