/*
 * The platform, the OS version strings and the hardware description of the host.
 */
namespace RENNONOR.Core.Platform
{
	public interface IPlatformInfo
	{
		NATIVE_PLATFORM Platform { get; }

		string NumericVersion { get; }

		string VersionDescription { get; }

		string HardwareDescription { get; }
	}
}
