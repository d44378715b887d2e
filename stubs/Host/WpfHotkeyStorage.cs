// Stand-in for 005's settings classes DaggerStorage and LongbowStorage (the Visual Studio settings
// designer's classes over System.Configuration's ApplicationSettingsBase, which this host has not), where
// 005's HotkeysPeristanteStateManager, compiled here from its own file, keeps each Atlas model's hotkeys
// (a serialized key and modifiers, "" until set). Save() writes them to the Essentials preferences (keys
// "<class>.<name>"), where the next Default reads them.
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Xamarin.Essentials;

namespace RENNONOR.App.WPF.Storage
{
    internal abstract class HotkeyStorage
    {
        readonly Dictionary<string, string> _values = new Dictionary<string, string>();

        protected string Get([CallerMemberName] string name = null) =>
            _values.TryGetValue(name, out var value) ? value : _values[name] = Preferences.Get(GetType().Name + "." + name, "");

        protected void Set(string value, [CallerMemberName] string name = null) => _values[name] = value;

        public void Save()
        {
            foreach (var setting in _values)
                Preferences.Set(GetType().Name + "." + setting.Key, setting.Value ?? "");
        }

        public string DAudioHotKey { get => Get(); set => Set(value); }
        public string ChatBoostHotKey { get => Get(); set => Set(value); }
        public string GameBassBoostHotKey { get => Get(); set => Set(value); }
        public string GameDialogLevelHotKey { get => Get(); set => Set(value); }
        public string GameSpetializerHotKey { get => Get(); set => Set(value); }
        public string GameTrebleBoostHotKey { get => Get(); set => Set(value); }
        public string MasterMuteHotKey { get => Get(); set => Set(value); }
        public string MicMuteHotKey { get => Get(); set => Set(value); }
        public string NoiseGateHotKey { get => Get(); set => Set(value); }
        public string SuperhumanHearingHotKey { get => Get(); set => Set(value); }
        public string VariableMicMonitoringHotKey { get => Get(); set => Set(value); }
    }

    internal sealed class DaggerStorage : HotkeyStorage
    {
        static DaggerStorage defaultInstance;

        public static DaggerStorage Default => defaultInstance ??= new DaggerStorage();
    }

    internal sealed class LongbowStorage : HotkeyStorage
    {
        static LongbowStorage defaultInstance;

        public static LongbowStorage Default => defaultInstance ??= new LongbowStorage();

        public string ActiveNoiseCancellationHotKey { get => Get(); set => Set(value); }
    }
}
