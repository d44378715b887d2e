/*
 * Exposes a single parameterless Quit call.
 */
namespace RENNONOR.Core.Platform
{
	public interface IQuitter
	{
		void Quit();
	}
}
