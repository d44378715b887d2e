// The three apps as their hosts start them: the platform Forms is set up for (Android for the mobile
// apps, WPF for the desktop one), the package name the shared code tells the apps apart by (011's
// utilities look for "evvezo" in it), the platform the analytics report, and the App Center secret the
// host starts App Center with.
using System;
using System.Collections.Generic;
using System.Linq;
using RENNONOR.Core.Platform;
using Xamarin.Forms;

namespace RENNONOR.Host.Platform
{
    public sealed class HostedApp
    {
        // 005 MainWindow / 009.
        public static readonly HostedApp Desktop = new HostedApp("desktop", Device.WPF, NATIVE_PLATFORM.WPF, "RENNONOR.App.WPF", "YOUR_APP_CENTER_SECRET");

        // 004 MainActivity / 008; the package is the one 004's MarketService opens the store listing of.
        public static readonly HostedApp TB = new HostedApp("tb", Device.Android, NATIVE_PLATFORM.ANDROID, "com.example.e800app", "APPCENTER_APP_SECRET");

        // 003 MainActivity / 008.
        public static readonly HostedApp Evvezo = new HostedApp("evvezo", Device.Android, NATIVE_PLATFORM.ANDROID, "com.example.evvezo", "YOUR_APP_CENTER_SECRET");

        public static IReadOnlyList<HostedApp> All { get; } = new[] { Desktop, TB, Evvezo };

        HostedApp(string name, string runtimePlatform, NATIVE_PLATFORM nativePlatform, string packageName, string appCenterSecret)
        {
            Name = name;
            RuntimePlatform = runtimePlatform;
            NativePlatform = nativePlatform;
            PackageName = packageName;
            AppCenterSecret = appCenterSecret;
        }

        public string Name { get; }

        public string RuntimePlatform { get; }

        public NATIVE_PLATFORM NativePlatform { get; }

        public string PackageName { get; }

        public string AppCenterSecret { get; }

        public bool IsPhone => RuntimePlatform == Device.Android;

        public static HostedApp Named(string name) =>
            All.FirstOrDefault(app => string.Equals(app.Name, name, StringComparison.OrdinalIgnoreCase));

        public override string ToString() => Name;
    }
}
