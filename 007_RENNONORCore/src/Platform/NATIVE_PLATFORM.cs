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
		UNKNOWN
	}
}
