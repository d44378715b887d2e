using System;
using System.Collections.Generic;
using RENNONOR.Core.Hotkeys;

namespace RENNONOR.Core.Storage
{
    /// <summary>
    /// Each hotkey is stored as a key string plus its modifier list. Store returns null or false on
    /// failure, and Get returns the last stored pair. DesktopDevice selects the PC the hotkeys
    /// belong to.
    /// </summary>
    public interface IHotkeysPersistenteState
    {
        /// <summary>
        /// Gets or sets the desktop device selected.
        /// </summary>
        /// <value>The device selected.</value>
        DesktopDevice DesktopDevice { get; set; }

        /// <summary>
        /// Stores the last "3Daudio" hot key.
        /// <returns>True if the hotkey was stored correctely.</returns>
        /// </summary>
        bool? StoreDAudioHotKey(Tuple<String, List<KeyModifiers>> value);

        /// <summary>
        /// Gets the last "3Daudio" hot key.
        /// <returns>Data stored of the hotkeys.</returns>
        /// </summary>
        Tuple<String, List<KeyModifiers>> Get3DAudioHotKey();

        /// <summary>
        /// Stores the last "Chat Boost" hot key.
        /// <returns>True if the hotkey was stored correctely.</returns>
        /// </summary>
        bool? StoreChatBoostHotKey(Tuple<String, List<KeyModifiers>> value);

        /// <summary>
        /// Gets the last "Chat Boost" hot key.
        /// <returns>Data stored of the hotkeys.</returns>
        /// </summary>
        Tuple<String, List<KeyModifiers>> GetChatBoostHotKey();

        /// <summary>
        /// Stores the last "Game Bass" Boost hot key.
        /// <returns>True if the hotkey was stored correctely.</returns>
        /// </summary>
        bool? StoreGameBassBoostHotKey(Tuple<String, List<KeyModifiers>> value);

        /// <summary>
        /// Gets the last "Game Bass" Boost hot key.
        /// <returns>Data stored of the hotkeys.</returns>
        /// </summary>
        Tuple<String, List<KeyModifiers>> GetGameBassBoostHotKey();

        /// <summary>
        /// Stores the last "Game Dialog Level" hot key.
        /// <returns>True if the hotkey was stored correctely.</returns>
        /// </summary>
        bool? StoreGameDialogLevelHotKey(Tuple<String, List<KeyModifiers>> value);

        /// <summary>
        /// Gets the last "Game Dialog Level" hot key.
        /// <returns>Data stored of the hotkeys.</returns>
        /// </summary>
        Tuple<String, List<KeyModifiers>> GetGameDialogLevelHotKey();

        /// <summary>
        /// Stores the last "Game Spetializer" hot key.
        /// <returns>True if the hotkey was stored correctely.</returns>
        /// </summary>
        bool? StoreGameSpetializerHotKey(Tuple<String, List<KeyModifiers>> value);

        /// <summary>
        /// Gets the last "Game Spetializer" hot key.
        /// <returns>Data stored of the hotkeys.</returns>
        /// </summary>
        Tuple<String, List<KeyModifiers>> GetGameSpetializerHotKey();

        /// <summary>
        /// Stores the last "Game Treble Boost" hot key.
        /// <returns>True if the hotkey was stored correctely.</returns>
        /// </summary>
        bool? StoreGameTrebleBoostHotKey(Tuple<String, List<KeyModifiers>> value);

        /// <summary>
        /// Gets the last "Game Treble Boost" hot key.
        /// <returns>Data stored of the hotkeys.</returns>
        /// </summary>
        Tuple<String, List<KeyModifiers>> GetGameTrebleBoostHotKey();

        /// <summary>
        /// Stores the last "Master Mute" hot key.
        /// <returns>True if the hotkey was stored correctely.</returns>
        /// </summary>
        bool? StoreMasterMuteHotKey(Tuple<String, List<KeyModifiers>> value);

        /// <summary>
        /// Gets the last "Master Mute" hot key.
        /// <returns>Data stored of the hotkeys.</returns>
        /// </summary>
        Tuple<String, List<KeyModifiers>> GetMasterMuteHotKey();

        /// <summary>
        /// Stores the last "Mic Mute" hot key.
        /// <returns>True if the hotkey was stored correctely.</returns>
        /// </summary>
        bool? StoreMicMuteHotKey(Tuple<String, List<KeyModifiers>> value);

        /// <summary>
        /// Gets the last "Mic Mute" hot key.
        /// <returns>Data stored of the hotkeys.</returns>
        /// </summary>
        Tuple<String, List<KeyModifiers>> GetMicMuteHotKey();

        /// <summary>
        /// Stores the last "Noise Gate" hot key.
        /// <returns>True if the hotkey was stored correctely.</returns>
        /// </summary>
        bool? StoreNoiseGateHotKey(Tuple<String, List<KeyModifiers>> value);

        /// <summary>
        /// Gets the last "Noise Gate" hot key.
        /// <returns>Data stored of the hotkeys.</returns>
        /// </summary>
        Tuple<String, List<KeyModifiers>> GetNoiseGateHotKey();

        /// <summary>
        /// Stores the last "Variable Mic Monitoring" hot key.
        /// <returns>True if the hotkey was stored correctely.</returns>
        /// </summary>
        bool? StoreVariableMicMonitoringHotKey(Tuple<String, List<KeyModifiers>> value);

        /// <summary>
        /// Gets the last "Variable Mic Monitoring" hot key.
        /// <returns>Data stored of the hotkeys.</returns>
        /// </summary>
        Tuple<String, List<KeyModifiers>> GetVariableMicMonitoringHotKey();

        /// <summary>
        /// Stores the last "Superhuman Hearing" hot key.
        /// <returns>True if the hotkey was stored correctely.</returns>
        /// </summary>
        bool? StoreSuperhumanHearingHotKey(Tuple<String, List<KeyModifiers>> value);

        /// <summary>
        /// Gets the last "Superhuman Hearing" hot key.
        /// <returns>Data stored of the hotkeys.</returns>
        /// </summary>
        Tuple<String, List<KeyModifiers>> GetSuperhumanHearingHotKey();

        /// <summary>
        /// Stores the last "Active Noise Cancellation" hot key.
        /// <returns>True if the hotkey was stored correctely.</returns>
        /// </summary>
        bool? StoreActiveNoiseCancellationHotKey(Tuple<String, List<KeyModifiers>> value);

        /// <summary>
        /// Gets the last "Active Noise Cancellation" hot key.
        /// <returns>Data stored of the hotkeys.</returns>
        /// </summary>
        Tuple<String, List<KeyModifiers>> GetActiveNoiseCancellationHotKey();
    }
}
