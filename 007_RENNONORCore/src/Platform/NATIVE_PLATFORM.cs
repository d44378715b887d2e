namespace RENNONOR.Core.Platform
{
	/// <summary>
	/// Values are implicit from 0; UNKNOWN is last.
	/// </summary>
	public enum NATIVE_PLATFORM
	{
		WPF,
		UWP,
		MACOS,
		IOS,
		ANDROID,
		UNKNOWN,
		// Added after UNKNOWN so the values above do not change.
		DESKTOP_LINUX,

		// Names the desktop code uses for the Windows host, which reports WPF.
		WINDOWS = WPF,
		Windows = WPF,
		DESKTOP_WINDOWS = WPF
	}
}
