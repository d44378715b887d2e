// Stand-in for 005's `Storage` settings class (the Visual Studio settings designer's class over
// System.Configuration's ApplicationSettingsBase, like 005's DaggerStorage; its file is not in the first
// commit), which 005's AnalyticsStateManager, compiled here from its own file, keeps its values in. Each
// setting is a string, "" until set; Save() writes them all to the Essentials preferences (keys
// "Storage.<name>"), where the next Default reads them.
using Xamarin.Essentials;

namespace RENNONOR.App.WPF.Storage
{
    internal sealed class Storage
    {
        static Storage defaultInstance;

        public static Storage Default => defaultInstance ??= new Storage();

        Storage()
        {
            LastUsedHeadset = Load(nameof(LastUsedHeadset));
            LastUsedVersion = Load(nameof(LastUsedVersion));
            LastUsedBuild = Load(nameof(LastUsedBuild));
            LogLevel = Load(nameof(LogLevel));
            RunMode = Load(nameof(RunMode));
            DiagnosticsEnabled = Load(nameof(DiagnosticsEnabled));
        }

        public string LastUsedHeadset { get; set; }

        public string LastUsedVersion { get; set; }

        public string LastUsedBuild { get; set; }

        public string LogLevel { get; set; }

        public string RunMode { get; set; }

        public string DiagnosticsEnabled { get; set; }

        public void Save()
        {
            Store(nameof(LastUsedHeadset), LastUsedHeadset);
            Store(nameof(LastUsedVersion), LastUsedVersion);
            Store(nameof(LastUsedBuild), LastUsedBuild);
            Store(nameof(LogLevel), LogLevel);
            Store(nameof(RunMode), RunMode);
            Store(nameof(DiagnosticsEnabled), DiagnosticsEnabled);
        }

        static string Load(string name) => Preferences.Get("Storage." + name, "");

        static void Store(string name, string value) => Preferences.Set("Storage." + name, value ?? "");
    }
}
