using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using RENNONOR.Host.Platform.Devices;
using Xunit;

namespace RENNONOR.Tests
{
    // The start: the headless host (examples/Host) does what 005's window or 004's activity does (FormsHost,
    // HostServices, new AudioHubApp / SelriMexApp) and prints each page on top and each product loaded. It runs in a process of its
    // own: the app builds the Core locator, which ProductFixture builds too, and a locator is built once.
    public class StartTests
    {
        static readonly TimeSpan Timeout = TimeSpan.FromSeconds(60);

        // The desktop (005's window) and the TB app (004's activity): the landing page on top, then the
        // plugged-in headset loaded with the simulated device's firmware.
        [Theory]
        [InlineData("desktop", "halox-tx", "RENNONOR.Presentation.Desktop.View.Landing.LandingPage  view model: RENNONOR.Presentation.Desktop.ViewModel.LandingViewModel.LandingViewModel", "RENNONOR.Core.Products.Halo.HaloX.HaloXTXProduct")]
        [InlineData("tb", "s700v2-p", "RENNONOR.Presentation.Mobile.View.Landing.LandingPage  view model: RENNONOR.Presentation.Mobile.ViewModel.LandingViewModel.LandingViewModel", "RENNONOR.Core.Products.S700v2.S700v2PProduct")]
        public void AppStartsOnTheLandingPageAndLoadsThePluggedInHeadset(string app, string device, string landing, string product)
        {
            var firmware = SimulatedDevices.Create(device).FirmwareVersion;
            var dir = Path.Combine(Path.GetTempPath(), "rennonor-start-" + Guid.NewGuid().ToString("N"));
            var start = new ProcessStartInfo("dotnet")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            foreach (var arg in new[] { Path.Combine(AppContext.BaseDirectory, "RENNONOR.Host.dll"), "--app", app, "--device", device })
                start.ArgumentList.Add(arg);
            start.Environment["RENNONOR_HOST_DIR"] = dir;
            start.Environment["XAMARIN_ESSENTIALS_PREFERENCES"] = Path.Combine(dir, "preferences.json");
            // No firmware server: the latest-version lookups fail at once.
            start.Environment["RENNONOR_API_ENDPOINT"] = "http://127.0.0.1:9/";

            var lines = new BlockingCollection<string>();
            using var host = new Process { StartInfo = start };
            host.OutputDataReceived += (sender, e) => { if (e.Data != null) lines.Add(e.Data); };
            host.ErrorDataReceived += (sender, e) => { };
            host.Start();
            host.BeginOutputReadLine();
            host.BeginErrorReadLine();
            try
            {
                // The first page (a popup of the landing page may come before it).
                string page;
                do
                    Assert.True(lines.TryTake(out page, Timeout), "no page shown");
                while (page.StartsWith("popup: "));
                Assert.StartsWith("page: " + landing, page);

                var loaded = $"product loaded: {product} firmware {firmware}";
                var deadline = DateTime.UtcNow + Timeout;
                string line;
                while (lines.TryTake(out line, Remaining(deadline)) && line != loaded)
                {
                }
                Assert.Equal(loaded, line);
            }
            finally
            {
                host.StandardInput.Close();
                if (!host.WaitForExit((int)Timeout.TotalMilliseconds))
                    host.Kill(true);
            }
            Assert.Equal(0, host.ExitCode);
            Directory.Delete(dir, true);
        }

        static TimeSpan Remaining(DateTime deadline) =>
            deadline > DateTime.UtcNow ? deadline - DateTime.UtcNow : TimeSpan.Zero;
    }
}
