/*
 * Turns stay-awake on or off with a single bool.
 */
namespace RENNONOR.Core.Platform
{
	public interface ICaffeine
	{
		void StayAwake(bool awake);
	}
}
