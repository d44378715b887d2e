// The diagnostics jobs of the mobile apps (011): the easter egg unlock, the log level and run mode
// pickers (stored and applied), the shake-to-log switch and sending the log.
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AppCenter.Crashes;
using RENNONOR.Core;
using RENNONOR.Core.Analytics.AppCenterLogs;
using RENNONOR.Core.Diagnostic;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Storage;
using RENNONOR.Host.Platform;
using RENNONOR.Presentation.Mobile.View.Dialogs;
using RENNONOR.Presentation.Mobile.ViewModel;
using RENNONOR.Presentation.Mobile.ViewModel.Dialogs;
using RENNONOR.Presentation.Mobile.ViewModel.DiagnosticsViewModel;
using RENNONOR.Presentation.Mobile.ViewModel.LogLevelViewModel;
using RENNONOR.Presentation.Mobile.ViewModel.RunModeViewModel;
using RENNONOR.Tests.Support;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace RENNONOR.Tests
{
    // ProductFixture sets up the TB app as it is before its about page is shown.
    [Collection(ProductCollection.Name)]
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
