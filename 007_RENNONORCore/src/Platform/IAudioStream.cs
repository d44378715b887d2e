using System.IO;

namespace RENNONOR.Core.Platform
{
	/// <summary>
	/// Opens audio files and reads them into memory.
	/// </summary>
	public interface IAudioStream
	{
		/// <summary>
		/// Creates the stream.
		/// </summary>
		/// <returns>The stream.</returns>
		Stream Create(string path);

		/// <summary>
		/// Convert stream to byte array
		/// </summary>
		/// <param name="input">Input.</param>
		/// <returns>byte array</returns>
		byte[] ToByteArray(Stream input);
	}
}
