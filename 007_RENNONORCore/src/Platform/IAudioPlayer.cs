/*
 * Audio player that is given a file in Init and then plays, loops, pauses or stops it.
 */
namespace RENNONOR.Core.Platform
{
	public interface IAudioPlayer
	{
		AudioPlaybackState PlaybackState { get; }

		void Init(string file);

		void Play();

		void Loop();

		void Stop();

		void Pause();
	}
}
