/*
 * Routes every log call through one static singleton. The one-letter methods (T, D, I, W, E, C)
 * prefix the message with the caller's file, line, class and method. Output then stamps the
 * message, stores it in an in-memory buffer, hands it to the native logger and, when file logging
 * is on, appends it to the persistent log. Initialize must run first, because Output drops
 * messages until Initialized is set. The buffer can be saved to and restored from the log file as
 * JSON, and SubmitCondensedLog hands it, with a header built from GlobalState, to the crash
 * service. Output and the persistent-log file methods share LOCK_Output, while buffer access is
 * guarded by locking the instance itself.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Newtonsoft.Json;
using RENNONOR.Core.Analytics;
using RENNONOR.Core.Diagnostic;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Services.Dialog;
using RENNONOR.Core.Utilities;

namespace RENNONOR.Core
{
    public class Logger
    {
        /// <summary>
        /// Capacity passed to the CircularBuffer that Initialize creates for Log.
        /// </summary>
        public const int CIRCULAR_BUFFER_SIZE = 5000;
        /// <summary>
        /// Placeholders are file name, line, class, method and message, filled by MessageString;
        /// for example "Bar.cs", 12, "Bar", "Run", "hi" gives "[Bar.cs:12, Bar.Run()] hi".
        /// </summary>
        public const string FORMAT_TRACE = "[{0}:{1}, {2}.{3}()] {4}";
        /// <summary>
        /// Sole key of the JSON object that SaveBufferLog writes and RestoreBufferLog looks up.
        /// </summary>
        public const string BUFFER_KEY = "BufferLog";

        /// <summary>
        /// Serialises Output with the persistent-log read and replace methods, so an append and a
        /// whole-file read or rewrite do not interleave.
        /// </summary>
        readonly object LOCK_Output = new object();
        static Logger instance = null;
        INativeLogger NativeLogger { get; set; }
        /// <summary>
        /// Receives every message Output handles, whatever Level is, since only the file append is
        /// filtered. Initialize replaces it with a new buffer each time it runs.
        /// </summary>
        public CircularBuffer<LoggerMessage> Log;
        /// <summary>
        /// Threshold for the file append in Output (messageLevel &gt;= Level); it is also passed to
        /// the native logger with each message.
        /// </summary>
        public LoggerLevel Level { get; set; }
        public Boolean LogToFile { get; set; }
        public Boolean IsShakeToLogEnabled { get; set; }
        /// <summary>
        /// Set last by the five-argument Initialize; until then Output drops messages, and
        /// SubmitCondensedLog and AddCrashesCallBack return without acting.
        /// </summary>
        public bool Initialized { get; private set; }
        public string Filename { get; set; }
        /// <summary>
        /// The persistent log: the file every message at or above Level is appended to while
        /// LogToFile is on.
        /// </summary>
        public string OutFilename => Filename;
        /// <summary>
        /// Holds the persistent log of the previous session (see the Initialize overload that takes
        /// it); crash reports attach this file. Null when no backup is kept.
        /// </summary>
        public string OutBackupFilename { get; private set; }
        /// <summary>
        /// Stays null until InitializeCrashLogging resolves it.
        /// </summary>
        public IAppCenterCrashes AnalyticsCrashes { get; private set; }
        public IFilesystemManager FilesystemManager { get; private set; }

        private Logger()
        {

        }

        public static Logger Instance
        {
            get
            {
				if(instance == null)
				{
					instance = new Logger();
				}
				return instance;
            }
        }

        /// <summary>
        /// Base overload that the other overloads end in; calling it again replaces the buffer, so
        /// messages buffered earlier are lost.
        /// </summary>
        public static void Initialize(INativeLogger nativeLogger, IFilesystemManager filesystemManager, LoggerLevel level, Boolean logToFile, String logFilename)
        {
            Instance.NativeLogger = nativeLogger;
            Instance.FilesystemManager = filesystemManager;
            Instance.Log = new CircularBuffer<LoggerMessage>(CIRCULAR_BUFFER_SIZE);
            Instance.Level = level;
            Instance.LogToFile = logToFile;
            Instance.Filename = logFilename;
            Instance.Initialized = true;
            // Initialized is already true here, so this line describing the settings passes
            // Output's check and is itself logged.
            Logger.D($"{Instance}");
        }

        /// <summary>
        /// As above, and keeps a backup of the persistent log: the log the previous session left
        /// in logFilename is copied to logBackupFilename and logFilename starts empty, so a crash
        /// report sent on this launch carries the log of the session that crashed.
        /// </summary>
        public static void Initialize(INativeLogger nativeLogger, IFilesystemManager filesystemManager, LoggerLevel level, Boolean logToFile, String logFilename, String logBackupFilename)
        {
            // Assigned before the copy because ReplacePersistantLog and GetPersistantLog read
            // FilesystemManager from Instance and return early while it is null, which on a first
            // call would skip the backup.
            Instance.FilesystemManager = filesystemManager;
            Instance.OutBackupFilename = logBackupFilename;
            // Without file logging or either name, logFilename is left as the previous session
            // wrote it and no backup is made.
            if (logToFile && logFilename != null && logBackupFilename != null)
            {
                ReplacePersistantLog(logBackupFilename, logFilename);
                // Emptied only after the copy, so the old log already sits in the backup when it
                // is cleared.
                filesystemManager.WriteUTF8LocalFile(logFilename, "");
            }
            Initialize(nativeLogger, filesystemManager, level, logToFile, logFilename);
        }

        /// <summary>
        /// Buffer and native output only: file logging is off and there is no file name.
        /// </summary>
        public static void Initialize(INativeLogger nativeLogger, IFilesystemManager filesystemManager, LoggerLevel level)
        {
            Initialize(nativeLogger, filesystemManager, level, false, null);
        }

        /// <summary>
        /// Call after IAppCenterCrashes is registered with the locator; AddCrashesCallBack and
        /// SubmitCondensedLog return quietly while AnalyticsCrashes is null.
        /// </summary>
        public static void InitializeCrashLogging()
        {
            Instance.AnalyticsCrashes = RENNONORLocator.Instance.Resolve<IAppCenterCrashes>();

        }

        public static void AddCrashesCallBack()
        {
            if (!Instance.Initialized)
            { return; }

            if (Instance.AnalyticsCrashes == null)
            { return; }

			// The attachment is built when a report is prepared, from the persisted backup log
			// (GetPersistantLog(OutBackupFilename)).
			Instance.AnalyticsCrashes.GetErrorAttachments();
        }

        /// <summary>
        /// Skips four frames: this method, Output, the level method (Trace, Debug and so on) and
        /// the one-letter wrapper, so frame 0 is the code that called T, D, I, W, E or C. When a
        /// level method is called directly, frame 0 is its caller's caller.
        /// </summary>
        static StackTrace CallerStackTrace()
        {
            return new StackTrace(4);
        }


        /// <summary>
        /// Overwrites the persistent log with the buffer as indented JSON of the form {"BufferLog":
        /// [...]}; does nothing when file logging is off.
        /// </summary>
        public static void SaveBufferLog()
        {
			if (!Instance.LogToFile)
			{
				return;
			}
			
			// Fetched before the trace message below is logged, so that message is not part of the
			// saved JSON.
			List<LoggerMessage> bufferList = Instance.Log.FetchBufferList();

			Dictionary<String, Object> _root = new Dictionary<string, object>();
			_root[BUFFER_KEY] = bufferList;

			String jsonStr = JsonConvert.SerializeObject(_root, Newtonsoft.Json.Formatting.Indented);
			Logger.T($"Write to disk circular buffer log");
			Instance.FilesystemManager.WriteUTF8LocalFile(Instance.Filename, jsonStr);
		}

		public static void RestoreBufferLog()
		{
			if (!Instance.LogToFile)
			{
				return;
			}

			String data;
			// A null result from ReadUTF8LocalFile is treated as success with the text in data;
			// any other result, or null data, leaves the buffer untouched.
			if (Instance.FilesystemManager.ReadUTF8LocalFile(Instance.Filename, out data) == null)
			{
				if (data != null)
				{
					Dictionary<String, Object> rootDict;
					try
					{
						// Lines appended after the JSON object are ignored.
						rootDict = JsonConvert.DeserializeObject<Dictionary<String, Object>>(data, new JsonSerializerSettings { CheckAdditionalContent = false });
					}
					catch (JsonException)
					{
						Logger.I($"Logger Root could not be read");
						return;
					}
					if(rootDict == null)
					{
						Logger.I($"Logger Root is null");
						return;
					}

					if(rootDict.ContainsKey(Logger.BUFFER_KEY))
					{
						// Un-box the value from Newtonsoft, it's sometime not the same object as originally passed in to write to disk
						List<LoggerMessage> restoredBufferLogMessageList = ((dynamic)rootDict[Logger.BUFFER_KEY]).ToObject<List<LoggerMessage>>();
						// Fills the buffer that Initialize created, so Initialize must have run
						// before a restore.
						Instance.Log.PopulateBuffer(restoredBufferLogMessageList);
					}
					else
					{
						Logger.I($"Key '{Logger.BUFFER_KEY}' does not exist.");
					}
				}
			}
		}

        /// <summary>
        /// Example with stack info: "&lt;timestamp&gt; &lt;DEBUG&gt; [Bar.Run()] [Bar.cs:12,
        /// Bar.Run()] hi", where the first bracket comes from the stack trace and the second from
        /// MessageString.
        /// </summary>
        public static void Output(LoggerLevel messageLevel, String messageStr)
        {
            lock (Instance.LOCK_Output)
            {
                if (Instance.Initialized)
                {
                    LoggerMessage msg = new LoggerMessage(messageLevel, DateTime.Now, messageStr);

                    // When stack capture is off, msgStr carries only the timestamp, the level and
                    // the message.
                    if (Configuration.LogStackInfo)
                    {
                        msg.StackTrace = CallerStackTrace();
                    }

					String timestampStr = Utilities.Utilities.String(msg.Timestamp);
					String messageLevelStr = String(messageLevel);

					String msgStr;
					if (msg.StackTrace != null)
					{
						MethodBase method = msg.StackTrace.GetFrame(0).GetMethod();
						
						String className = method.DeclaringType.Name;
						String methodName = method.Name;

						msgStr = $"{timestampStr} <{messageLevelStr}> [{className}.{methodName}()] {messageStr}\n";
					}
					else
					{
						msgStr = $"{timestampStr} <{messageLevelStr}> {messageStr}\n";
					}

					// Taken inside LOCK_Output and shared with GetAttachmentLogString, so a report
					// reading the buffer does not race a push; no method here takes the two locks
					// in the reverse order.
					lock (Instance)
					{
						Instance.Log.PushItem(msg);
					}

                    if (Instance.NativeLogger != null)
					{
						// The native logger gets the configured Level with every message, so any
						// filtering on that side is left to it.
						Instance.NativeLogger.LogToNativeOutput(Instance.Level, msg);
					}

                    if (Instance.LogToFile)
                    {
						if(Instance.FilesystemManager != null)
						{
							// Only the file is filtered: with Level WARN, a DEBUG message still
							// reaches the buffer and the native logger but is not appended.
							if (messageLevel >= Instance.Level)
							{
								Instance.FilesystemManager.AppendUTF8LocalFile(Instance.Filename, msgStr);
							}
						}
                    }
                }
            }
        }

        /// <summary>
        /// Each one-letter method builds the prefixed text and then calls its level method; this
        /// fixed two-call depth is what CallerStackTrace's frame skip relies on.
        /// </summary>
        public static void T(String message = "",
            [CallerFilePath] string filePathStr = null,
            [CallerMemberName] string MemberName = null,
            [CallerLineNumber] int LineNumber = 0)
        {
            // StackFrame(1) is the method that called this wrapper and supplies its declaring
            // class, while the file, member name and line come from the caller-info attributes.
            String className = new StackFrame(1).GetMethod().DeclaringType.Name;
            Trace(MessageString(message, filePathStr, className, MemberName, LineNumber));
        }

        public static void Trace(String contentMessage)
        {
            Output(LoggerLevel.TRACE, contentMessage);
        }

        public static void D(String message = "",
            [CallerFilePath] string filePathStr = null,
            [CallerMemberName] string MemberName = null,
            [CallerLineNumber] int LineNumber = 0)
        {
            String className = new StackFrame(1).GetMethod().DeclaringType.Name;
            Debug(MessageString(message, filePathStr, className, MemberName, LineNumber));
        }

        public static void Debug(String contentMessage)
        {
            Output(LoggerLevel.DEBUG, contentMessage);
        }

        public static void I(String message = "",
            [CallerFilePath] string filePathStr = null,
            [CallerMemberName] string MemberName = null,
            [CallerLineNumber] int LineNumber = 0)
        {
            String className = new StackFrame(1).GetMethod().DeclaringType.Name;
            Info(MessageString(message, filePathStr, className, MemberName, LineNumber));
        }

        public static void Info(String contentMessage)
        {
            Output(LoggerLevel.INFO, contentMessage);
        }

        public static void W(String message = "",
            [CallerFilePath] string filePathStr = null,
            [CallerMemberName] string MemberName = null,
            [CallerLineNumber] int LineNumber = 0)
        {
            String className = new StackFrame(1).GetMethod().DeclaringType.Name;
            Warn(MessageString(message, filePathStr, className, MemberName, LineNumber));
        }

        public static void Warn(String contentMessage)
        {
            Output(LoggerLevel.WARN, contentMessage);
        }

        public static void E(String message = "",
            [CallerFilePath] string filePathStr = null,
            [CallerMemberName] string MemberName = null,
            [CallerLineNumber] int LineNumber = 0)
        {
            String className = new StackFrame(1).GetMethod().DeclaringType.Name;
            Error(MessageString(message, filePathStr, className, MemberName, LineNumber));
        }

        public static void Error(String contentMessage)
        {
            Output(LoggerLevel.ERROR, contentMessage);
        }

        public static void C(String message = "",
            [CallerFilePath] string filePathStr = null,
            [CallerMemberName] string MemberName = null,
            [CallerLineNumber] int LineNumber = 0)
        {
            String className = new StackFrame(1).GetMethod().DeclaringType.Name;
            Critical(MessageString(message, filePathStr, className, MemberName, LineNumber));
        }

        public static void Critical(String contentMessage)
        {
            Output(LoggerLevel.CRITICAL, contentMessage);
        }


        static String MessageString(String message, string filePathStr, string classStr, string methodStr, int line)
        {
            // Only '/' splits the path, so "/src/Core/Bar.cs" yields "Bar.cs", while a path
            // written with backslashes is kept whole.
            String[] pathComponents = filePathStr.Split('/');
            String filenameStr = pathComponents[pathComponents.Length - 1];

            return string.Format(FORMAT_TRACE, filenameStr, line, classStr, methodStr, message);
        }


        /// <summary>
        /// Supplies the time part of the attachment file names built in GetLogFileStructure.
        /// </summary>
        public static String String(DateTime timestamp)
        {
            return $"{timestamp:yyyyMM0dd_HHmmss}";
        }

        /// <summary>
        /// Any value outside the listed cases gives "UNKNOWN" rather than throwing.
        /// </summary>
        public static String String(LoggerLevel level)
        {
            switch (level)
            {
                case LoggerLevel.TRACE: return "TRACE";
                case LoggerLevel.DEBUG: return "DEBUG";
                case LoggerLevel.INFO: return "INFO";
                case LoggerLevel.WARN: return "WARN";
                case LoggerLevel.ERROR: return "ERROR";
                case LoggerLevel.CRITICAL: return "CRITICAL";
                case LoggerLevel.OFF: return "OFF";
                default: return "UNKNOWN";
            }
        }

        /// <summary>
        /// Asks through the native dialog and, on yes, builds and sends the report on a thread-pool
        /// task instead of the caller's thread.
        /// </summary>
        public static async Task AskSendLog()
        {
            // This report carries no comment, so the text the user may type in the dialog is not
            // used here (IAppCenterLogging.AskSendLog sends it).
            bool sendLog = await RENNONORLocator.Instance.Resolve<INativeDialog>().SendLog("Send Diagnostics", $"Would you like to send diagnostic information to Contoso Audio?", "Send", "No", comment => { });
            if (sendLog) {

                await Task.Run(() => {
                    SubmitCondensedLog();
                });
            }
        }

        /// <summary>
        /// Needs both Initialize and InitializeCrashLogging; otherwise it returns without sending
        /// or logging anything.
        /// </summary>
        public static void SubmitCondensedLog()
        {
            if (!Instance.Initialized)
            { return; }

            if (Instance.AnalyticsCrashes == null)
            { return; }

			// Tuple items are the file name, the header, and the header followed by the buffered
			// log, in that order.
			Tuple<String, String, String> logFileTuple = GetLogFileStructure();
			Instance.AnalyticsCrashes.TrackError(logFileTuple);
            Logger.I($"Log sent.");
        }

        /// <summary>
        /// GlobalState.PlatformInfo and BuildInfo are dereferenced without null checks, so they
        /// must be set before a report is built. File names look like
        /// "&lt;platform&gt;_&lt;timestamp&gt;_&lt;guid&gt;.log", and the new Guid keeps two
        /// reports from the same second apart.
        /// </summary>
        static Tuple<String, String, String> GetLogFileStructure()
        {
			DateTime currentDateTime = DateTime.Now;
			String platformName = Platform.Utilities.String(GlobalState.Instance.PlatformInfo.Platform);
			String logHeaderStr = GetAttachmentHeaderString(currentDateTime, platformName);
			String completeLogStr = string.Format("{0}\n\n {1}", logHeaderStr, GetAttachmentLogString());
			String logFilename = string.Format("{0}_{1}_{2}.log", platformName, String(currentDateTime), Guid.NewGuid());

			return new Tuple<String, String, String>(logFilename, logHeaderStr, completeLogStr);
        }

        /// <summary>
        /// Rebuilds each buffered message as "timestamp &lt;LEVEL&gt; message", without the class
        /// and method Output may add for the file, and holds the buffer lock for the whole loop.
        /// </summary>
        static String GetAttachmentLogString()
        {
            String allLogsStr = "";
			lock (Instance)
			{
				List<LoggerMessage> bufferList = Instance.Log.FetchBufferList();
				for (int i = 0; i < bufferList.Count; i++)
				{
					LoggerMessage item = bufferList[i];
					allLogsStr += $"{Utilities.Utilities.String(item.Timestamp)} <{String(item.Level)}> {item.Message}\n";
				}

				return allLogsStr;
			}
		}

        /// <summary>
        /// Produces eight "Name: value" lines, the app name being "RENNONOR." plus the platform
        /// name. The run configuration is DEVELOPMENT whenever a debugger was attached when
        /// GlobalState was created.
        /// </summary>
        static String GetAttachmentHeaderString(DateTime dateTime, String platformName)
        {
            String appName    = $"RENNONOR.{platformName}";
            String appVersion = $"{GlobalState.Instance.BuildInfo.VersionString} build {GlobalState.Instance.BuildInfo.BuildString}";

            return $"App: {appName}\n" +
                   $"App version: {appVersion}\n" +
                   $"Platform: {platformName}\n" +
			       $"Platform version: {GlobalState.Instance.PlatformInfo.VersionDescription}\n" +
				   $"Hardware: {GlobalState.Instance.PlatformInfo.HardwareDescription}\n" +
				   $"Run configuration: {Utilities.Utilities.String(GlobalState.Instance.RunMode)}\n" +
			       $"Debugger attached: {(Debugger.IsAttached ? "Yes" : "No")}\n" +
			       $"Date: {Utilities.Utilities.String(dateTime)}";
        }


        /// <summary>
        /// Text of a persistent log file (OutFilename or OutBackupFilename); empty when the file
        /// cannot be read or the logger has no filesystem manager.
        /// </summary>
        public static string GetPersistantLog(string filename)
        {
            // A null filename or a missing manager gives the empty string without touching the
            // file.
            if (Instance.FilesystemManager == null || filename == null)
            {
                return "";
            }

            String text;
            // Same lock as Output, so the file is not read half-way through an append.
            lock (Instance.LOCK_Output)
            {
                // A non-null result means the read failed and "" is returned; a successful read
                // that yields null text also ends as "".
                if (Instance.FilesystemManager.ReadUTF8LocalFile(filename, out text) != null)
                {
                    return "";
                }
            }
            return text ?? "";
        }

        /// <summary>
        /// Replaces the contents of the persistent log file replacedFilename with those of
        /// sourceFilename, which stays as it is. A missing source leaves replacedFilename empty.
        /// </summary>
        public static void ReplacePersistantLog(string replacedFilename, string sourceFilename)
        {
            if (Instance.FilesystemManager == null || replacedFilename == null || sourceFilename == null)
            {
                return;
            }

            // GetPersistantLog takes this same lock inside; C# monitors are reentrant, so the
            // nested lock does not block the thread, and no append can land between the read and
            // the write.
            lock (Instance.LOCK_Output)
            {
                Instance.FilesystemManager.WriteUTF8LocalFile(replacedFilename, GetPersistantLog(sourceFilename));
            }
        }

        /// <summary>
        /// Logged by Initialize to record the settings in effect.
        /// </summary>
        public override string ToString()
        {
            return $"<{GetType().Name}> Level: {String(Level)}, LogToFile: {LogToFile}, Filename: {Filename}, OutBackupFilename: {OutBackupFilename}";
        }

        /// <summary>
        /// Builds a new list on each get, ordered from OFF down to TRACE.
        /// </summary>
        public static List<LoggerLevel> AllLogLevels
        {
            get
            {
                return new List<LoggerLevel>() { LoggerLevel.OFF, LoggerLevel.CRITICAL, LoggerLevel.ERROR, LoggerLevel.WARN, LoggerLevel.INFO, LoggerLevel.DEBUG, LoggerLevel.TRACE };
            }
        }
    }
}
