namespace RENNONOR.Core.Products
{
	/// <summary>
	/// Ordered from NONE at 0 up to CRITICAL at 3, so a higher value means a more urgent release.
	/// </summary>
	public enum FW_RELEASE_PRIORITY : int
	{
		NONE = 0,
		LOW,
		NORMAL,
		CRITICAL,

		// The mobile app's names: a recommended release is a normal one, a mandatory release a
		// critical one.
		RECOMMENDED = NORMAL,
		MANDATORY = CRITICAL,
		// The names the desktop app uses for the same scale; VERY_HIGH is above CRITICAL.
		MEDIUM = NORMAL,
		HIGH = CRITICAL,
		VERY_HIGH = 4,
		// The desktop's names: an optional release asks for nothing; a software release is
		// recommended (normal or high) or forced (very high).
		PRIORITY_OPTIONAL = NONE,
		RELEASE_OPTIONAL = NONE,
		RecommendedUp = MEDIUM,
		RecommendedDown = HIGH,
		Forced = VERY_HIGH
	}
}
