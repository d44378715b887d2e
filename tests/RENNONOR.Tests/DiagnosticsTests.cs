// The diagnostics jobs of the mobile apps (011): the easter egg unlock, the log level and run mode
// pickers (stored and applied), the shake-to-log switch and sending the log. Compiled once 011's view
// models and MobileInitializer are in the build (MobileBaseViewModel needs Core's Air products): define
// MOBILE_READY in this project then.
#if MOBILE_READY
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AppCenter.Crashes;
using RENNONOR.Core;
using RENNONOR.Core.Analytics.AppCenterLogs;
using RENNONOR.Core.Diagnostic;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Storage;
using RENNONOR.Host.Platform;
using RENNONOR.Presentation.Mobile.Services.Initializer;
using RENNONOR.Presentation.Mobile.Storage;
using RENNONOR.Presentation.Mobile.View.Dialogs;
using RENNONOR.Presentation.Mobile.ViewModel;
using RENNONOR.Presentation.Mobile.ViewModel.Dialogs;
using RENNONOR.Presentation.Mobile.ViewModel.DiagnosticsViewModel;
using RENNONOR.Presentation.Mobile.ViewModel.LogLevelViewModel;
using RENNONOR.Presentation.Mobile.ViewModel.RunModeViewModel;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace RENNONOR.Tests
{
    /// <summary>
    /// What the TB app has set up before its about page is shown: the host's platform services, the
    /// app's settings stores, GlobalState, the logger and the mobile initializer's services.
    /// </summary>
    public class MobileAppFixture
    {
        public MobileAppFixture()
        {
            Environment.SetEnvironmentVariable("XAMARIN_ESSENTIALS_PREFERENCES",
                Path.Combine(Path.GetTempPath(), "rennonor-tests", $"{Guid.NewGuid()}.json"));
            FormsHost.Init(HostedApp.TB.RuntimePlatform);
            EssentialsHost.SetApp(HostedApp.TB.PackageName, "1.0.0", "1");
            HostServices.Register(HostedApp.TB);
            DependencyService.Register<IAnalyticsState, AnalyticsStateManager>();
            DependencyService.Register<IRateAppState, RateAppStateManager>();

            var filesystem = DependencyService.Get<IFilesystemManager>();
            filesystem.Initialize();
            LegacyPersistentState.Initialize(filesystem);
            GlobalState.Instance.PlatformInfo = DependencyService.Get<IPlatformInfo>();
            GlobalState.Instance.BuildInfo = DependencyService.Get<IBuildInfo>();
            GlobalState.Instance.RunMode = RUN_MODE.PRODUCTION;
            Logger.Initialize(DependencyService.Get<INativeLogger>(), filesystem, LoggerLevel.INFO);

            var initializer = new MobileInitializer();
            initializer.RegisterServices();
            RENNONORLocator.Instance.Build();
            initializer.RegisterMappings();
        }
    }

    /// <summary>
    /// The locator and the logger are process-wide and built once, so every test class that needs the
    /// mobile app's services joins this one collection (one fixture, run one after another).
    /// </summary>
    [CollectionDefinition("MobileApp")]
    public class MobileAppCollection : ICollectionFixture<MobileAppFixture>
    {
    }

    [Collection("MobileApp")]
    public class DiagnosticsTests
    {
        /// <summary>
        /// An about page: every home screen's last page derives from MobileProductViewModel.
        /// </summary>
        class AboutViewModel : MobileProductViewModel
        {
        }

        static IPersistentState Stored => RENNONORLocator.Instance.Resolve<IPersistentState>();

        [Fact]
        public void FiveTapsOnTheEasterEggUnlockDiagnosticsAndStoreIt()
        {
            Stored.StoreDiagnosticsEnabled(false);
            var about = new AboutViewModel();

            for (var tap = 0; tap < 4; tap++)
                about.EasterEggClickedCommand.Execute(null);
            Assert.False(Stored.GetIsDiagnosticsEnabled());

            about.EasterEggClickedCommand.Execute(null);
            Assert.True(about.IsDiagnosticsVisible);
            Assert.True(Stored.GetIsDiagnosticsEnabled());
        }

        [Fact]
        public async Task PickedLogLevelIsAppliedStoredAndShownOnDiagnostics()
        {
            var logLevel = RENNONORLocator.Instance.Resolve<LogLevelViewModel>();
            await logLevel.Start();

            logLevel.PresetClickedCommand.Execute(logLevel.PresetModeList.Single(o => o.Type == LoggerLevel.ERROR));

            Assert.Equal(LoggerLevel.ERROR, Logger.Instance.Level);
            Assert.Equal(LoggerLevel.ERROR, Stored.GetLogLevel());
            Assert.Equal(LoggerLevel.ERROR, logLevel.PresetModeList.Single(o => o.IsSelected).Type);
            Assert.Equal("ERROR", RENNONORLocator.Instance.Resolve<DiagnosticsViewModel>().LogLevel);
        }

        [Fact]
        public async Task StagingRunModeIsStoredAndTracesEverythingUntilProductionIsPickedAgain()
        {
            var runMode = RENNONORLocator.Instance.Resolve<RunModeViewModel>();
            var diagnostics = RENNONORLocator.Instance.Resolve<DiagnosticsViewModel>();
            Stored.StoreLogLevel(LoggerLevel.WARN);
            await runMode.Start();

            runMode.PresetClickedCommand.Execute(runMode.PresetModeList.Single(o => o.Type == RUN_MODE.STAGING));
            Assert.Equal(RUN_MODE.STAGING, GlobalState.Instance.RunMode);
            Assert.Equal(RUN_MODE.STAGING, Stored.GetRunMode());
            Assert.Equal(LoggerLevel.TRACE, Logger.Instance.Level);
            Assert.False(diagnostics.AllowedToChange);

            runMode.PresetClickedCommand.Execute(runMode.PresetModeList.Single(o => o.Type == RUN_MODE.PRODUCTION));
            Assert.Equal(RUN_MODE.PRODUCTION, Stored.GetRunMode());
            Assert.Equal(LoggerLevel.WARN, Logger.Instance.Level);
            Assert.True(diagnostics.AllowedToChange);
        }

        [Fact]
        public void ShakeToLogSwitchStartsAndStopsTheAccelerometerAndIsStored()
        {
            var diagnostics = RENNONORLocator.Instance.Resolve<DiagnosticsViewModel>();

            diagnostics.IsShakeToLogEnabled = true;
            Assert.True(Accelerometer.IsMonitoring);
            Assert.True(Stored.GetIsShakeToLogEnabled());

            diagnostics.IsShakeToLogEnabled = false;
            Assert.False(Accelerometer.IsMonitoring);
            Assert.False(Stored.GetIsShakeToLogEnabled());
        }

        [Fact]
        public async Task SendAsksAndSendsTheLogWhenTheUserAgrees()
        {
            var diagnostics = RENNONORLocator.Instance.Resolve<DiagnosticsViewModel>();
            var sent = new TaskCompletionSource<ErrorReport>(TaskCreationOptions.RunContinuationsAsynchronously);
            EventHandler<SentErrorReportEventArgs> onSent = (sender, e) => sent.TrySetResult(e.Report);
            Crashes.SentErrorReport += onSent;
            try
            {
                FormsHost.MainThread.Invoke(() => diagnostics.SendClickedCommand.Execute(null));
                FormsHost.WaitForIdle();
                var dialog = PopupNavigation.Instance.PopupStack.OfType<AlertSwitchDialog>().Single();
                Assert.False(sent.Task.IsCompleted);

                FormsHost.MainThread.Invoke(() => ((AlertSwitchDialogViewModel)dialog.BindingContext).OkButtonClickedCommand.Execute(null));

                var report = await sent.Task.WaitAsync(TimeSpan.FromSeconds(10));
                Assert.IsType<HotLogException>(report.Exception);
            }
            finally
            {
                Crashes.SentErrorReport -= onSent;
            }
        }
    }
}
#endif
