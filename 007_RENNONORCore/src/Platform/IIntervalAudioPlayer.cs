/*
 * Start takes an interval in milliseconds and, by default, plays immediately.
 */
namespace RENNONOR.Core.Platform
{
	public interface IIntervalAudioPlayer
	{
		void Init(string filename);

		void Start(int intervalMS, bool playImmediately = true);

		void Stop();
	}
}
