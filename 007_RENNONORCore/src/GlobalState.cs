using System;
using System.Diagnostics;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Storage;

namespace RENNONOR.Core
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
		/// <summary>
		/// Name and running firmware of the product loaded last, for the header of diagnostic
		/// logs; null until a product has reported its firmware version.
		/// </summary>
		public string ProductName { get; set; }
		public string FirmwareVersion { get; set; }
		/// <summary>
		/// One generator for the whole app, so values drawn in quick succession differ.
		/// </summary>
		public System.Random Random { get; } = new System.Random();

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
			RunMode = Debugger.IsAttached ? RUN_MODE.DEVELOPMENT : LegacyPersistentState.Instance.RunMode;
		}
	}
}
