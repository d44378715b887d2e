using System;
using System.Diagnostics;
using RENNONOR.Platform;

namespace RENNONOR
{
	// Globally accessible data like hardware and environment details that will be of benefit to the application's multi-platform implementations.
	public class GlobalState
	{
		public RUN_MODE RunMode;

		static GlobalState instance = null;
		public NATIVE_PLATFORM NativePlatform { get; set; }
		public IPlatformInfo PlatformInfo { get; set; }
		public IBuildInfo BuildInfo { get; set; }
		public Boolean IsAppInForeground { get; set; }

		public static GlobalState Instance
		{
			get
			{
				if(instance == null)
				{
					instance = new GlobalState();
				}
				return instance;
			}
		}

		GlobalState()
		{
			// An attached debugger always forces development mode; otherwise the persisted run
			// mode is used, read once on first access.
			RunMode = Debugger.IsAttached ? RUN_MODE.DEVELOPMENT : PersistentState.Instance.RunMode;
		}
	}
}
