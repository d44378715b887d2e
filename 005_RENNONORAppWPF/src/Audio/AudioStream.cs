/*
 * Moves audio between files, streams and arrays. Create reads an entire file into an in-memory
 * stream, so the stream no longer depends on the file once it is returned. ToByteArray copies a
 * stream from its current position to its end into a new array.
 */
using System;
using System.IO;
using RENNONOR.Core;
using RENNONOR.Core.Platform;
using Windows.ApplicationModel;
using Windows.Media.SpeechRecognition;


[assembly: Xamarin.Forms.Dependency(typeof(RENNONOR.App.WPF.Audio.AudioStream))]

namespace RENNONOR.App.WPF.Audio
{
    public class AudioStream : IAudioStream
    {
        public Stream Create(string path)
        {
            return new MemoryStream(File.ReadAllBytes(path));
        }

        public byte[] ToByteArray(Stream input)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                input.CopyTo(ms);
                return ms.ToArray();
            }
        }
    }
}
