// Stand-in for 005's DaggerStorage and LongbowStorage (the settings designer's classes over
// System.Configuration's ApplicationSettingsBase, which does not run here), which 005's
// HotkeysPeristanteStateManager, compiled here from its own file, keeps the hotkeys in. Each setting is a
// string, "" until set; Save() writes the changed ones to the Essentials preferences (keys
// "<class>.<name>"), where a later run reads them.
using System.Collections.Generic;
using Xamarin.Essentials;

namespace RENNONOR.App.WPF.Storage
{
    internal abstract class HotkeyStorage
    {
        readonly string _name;
        readonly Dictionary<string, string> _values = new Dictionary<string, string>();

        protected HotkeyStorage(string name) => _name = name;

        protected string this[string setting]
        {
            get => _values.TryGetValue(setting, out var value) ? value : Preferences.Get(_name + "." + setting, "");
            set => _values[setting] = value ?? "";
        }

        public void Save()
        {
            foreach (var setting in _values)
                Preferences.Set(_name + "." + setting.Key, setting.Value);
        }

        public string DAudioHotKey { get => this[nameof(DAudioHotKey)]; set => this[nameof(DAudioHotKey)] = value; }
        public string ChatBoostHotKey { get => this[nameof(ChatBoostHotKey)]; set => this[nameof(ChatBoostHotKey)] = value; }
        public string GameBassBoostHotKey { get => this[nameof(GameBassBoostHotKey)]; set => this[nameof(GameBassBoostHotKey)] = value; }
        public string GameDialogLevelHotKey { get => this[nameof(GameDialogLevelHotKey)]; set => this[nameof(GameDialogLevelHotKey)] = value; }
        public string GameSpetializerHotKey { get => this[nameof(GameSpetializerHotKey)]; set => this[nameof(GameSpetializerHotKey)] = value; }
        public string GameTrebleBoostHotKey { get => this[nameof(GameTrebleBoostHotKey)]; set => this[nameof(GameTrebleBoostHotKey)] = value; }
        public string MasterMuteHotKey { get => this[nameof(MasterMuteHotKey)]; set => this[nameof(MasterMuteHotKey)] = value; }
        public string MicMuteHotKey { get => this[nameof(MicMuteHotKey)]; set => this[nameof(MicMuteHotKey)] = value; }
        public string NoiseGateHotKey { get => this[nameof(NoiseGateHotKey)]; set => this[nameof(NoiseGateHotKey)] = value; }
        public string VariableMicMonitoringHotKey { get => this[nameof(VariableMicMonitoringHotKey)]; set => this[nameof(VariableMicMonitoringHotKey)] = value; }
        public string SuperhumanHearingHotKey { get => this[nameof(SuperhumanHearingHotKey)]; set => this[nameof(SuperhumanHearingHotKey)] = value; }
    }

    internal sealed class DaggerStorage : HotkeyStorage
    {
        public static DaggerStorage Default { get; } = new DaggerStorage();

        DaggerStorage() : base(nameof(DaggerStorage)) { }
    }

    internal sealed class LongbowStorage : HotkeyStorage
    {
        public static LongbowStorage Default { get; } = new LongbowStorage();

        LongbowStorage() : base(nameof(LongbowStorage)) { }

        public string ActiveNoiseCancellationHotKey { get => this[nameof(ActiveNoiseCancellationHotKey)]; set => this[nameof(ActiveNoiseCancellationHotKey)] = value; }
    }
}
