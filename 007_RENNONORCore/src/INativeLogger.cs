using RENNONOR.Core.Diagnostic;

namespace RENNONOR.Core
{
	// Interface to be implemented in the native run-times (i.e. WPF, UWP) in order
	// to log events on the native Console, Debug Output, etc.
	public interface INativeLogger
	{
		/// <summary>
		/// Writes the message to the platform's native output.
		/// </summary>
		void LogToNativeOutput(LoggerLevel logLevel, LoggerMessage message);
	}
}
