/*
 * Exposes a single parameterless SetBackground call for platform code.
 */
namespace RENNONOR.Core.Platform
{
	public interface IDeviceUtilities
	{
		void SetBackground();
	}
}
