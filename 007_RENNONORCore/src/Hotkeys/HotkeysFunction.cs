namespace RENNONOR.Core.Hotkeys
{
	public enum HotkeysFunction
	{
		/// <summary>
		/// Starts at 1, so 0 is not a valid function; values after DAudio follow in order.
		/// </summary>
		DAudio = 1,
		ChatBoost,
		GameBassBoost,
		GameDialogLevel,
		GameTrebleBoost,
		GameSpetializer,
		MasterMute,
		MicMute,
		NoiseGate,
		VariableMicMonitoring,
		SuperhumanHearing,
		ActiveNoiseCancellation
	}
}
