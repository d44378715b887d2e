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
		ActiveNoiseCancellation,

		// The desktop's names: None is no function (a hotkey control not bound yet), StartStop a
		// control's default; the others name the functions above.
		None = 0,
		StartStop = ActiveNoiseCancellation + 1,
		ThreeDAudio = DAudio,
		GameSpatializer = GameSpetializer,
		GameDialogBoost = GameDialogLevel,
		SuperHumanHearing = SuperhumanHearing,
		SHH = SuperhumanHearing,
		ANC = ActiveNoiseCancellation,
		MasterVolumeMute = MasterMute,
		MicrophoneMute = MicMute,
		MicrophoneNoiseGate = NoiseGate,
		MicrophoneMonitoring = VariableMicMonitoring,

		// The Atlas hotkeys tab's names of the functions above.
		D_AUDIO = DAudio,
		CHAT_BOOST = ChatBoost,
		GAME_BASS_BOOST = GameBassBoost,
		GAME_LEVEL = GameDialogLevel,
		GAME_TREBLE_BOOST = GameTrebleBoost,
		GAME_SPATIALIZER = GameSpetializer,
		MASTER_MUTE = MasterMute,
		MIC_MUTE = MicMute,
		NOISE_GATE = NoiseGate,
		VARIABLE_MIC_MONITORING = VariableMicMonitoring,
		SUPER_HUMAN_HEARING = SuperhumanHearing
	}
}
