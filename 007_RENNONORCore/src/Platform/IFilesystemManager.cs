/*
 * Name-based file access in local and temporary storage, each in binary or UTF-8, with write,
 * append and read operations. These report through a returned Error, and reads hand back their
 * content through an out parameter. Copy and remove report with a bool instead.
 */
using System.Collections.Generic;

namespace RENNONOR.Core.Platform
{
	public interface IFilesystemManager
	{
		void Initialize();

		string LocalFilePath(string name);

		string TemporaryDirectoryPath { get; }

		string TemporaryFilePath(string name);

		Error WriteBinaryLocalFile(string name, List<byte> data);

		Error AppendBinaryLocalFile(string name, List<byte> data);

		Error ReadBinaryLocalFile(string name, out List<byte> data);

		Error WriteBinaryTemporaryFile(string name, List<byte> data);

		Error AppendBinaryTemporaryFile(string name, List<byte> data);

		Error ReadBinaryTemporaryFile(string name, out List<byte> data);

		Error WriteUTF8LocalFile(string name, string text);

		Error AppendUTF8LocalFile(string name, string text);

		Error ReadUTF8LocalFile(string name, out string text);

		Error WriteUTF8TemporaryFile(string name, string text);

		Error ReadUTF8TemporaryFile(string name, out string text);

		Error AppendUTF8TemporaryFile(string name, string text);

		/// <summary>
		/// These take paths, not names; LocalFilePath and TemporaryFilePath each map a name to a
		/// string.
		/// </summary>
		bool CopyFileInto(string srcPath, string dstPath);

		bool RemoveFile(string srcPath);
	}
}
