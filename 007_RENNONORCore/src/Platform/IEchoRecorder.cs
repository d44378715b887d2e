/*
 * Echo recorder that is given a file path in Init, with an optional float duration, then records,
 * plays or does both while tracking both states; microphone access can be checked, or requested
 * asynchronously.
 */
using System.Threading.Tasks;

namespace RENNONOR.Core.Platform
{
	public interface IEchoRecorder
	{
		AudioRecordState RecordingState { get; }

		AudioPlaybackState PlaybackState { get; }

		void Init(float duration, string filepath);

		void Init(string filepath);

		void RecordAndPlay();

		void Record();

		void StopRecording();

		void Play();

		void StopPlaying();

		void PausePlaying();

		MicrophoneAuthorizationStatus MicrophoneAuthorizationStatus();

		Task<bool> RequestAccessForMicrophone();

		bool IsMicrophoneAvailable();

		bool IsOutputSourceAvailable();
	}
}
