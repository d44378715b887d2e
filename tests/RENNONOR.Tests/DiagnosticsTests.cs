// The diagnostics jobs of the mobile apps (011) as the TB app joins them: the easter egg unlock on a home
// screen's about page, the diagnostics screen, the log level and run mode screens (stored and applied),
// the shake-to-log switch and sending the log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AppCenter.Crashes;
using RENNONOR.Core;
using RENNONOR.Core.Analytics.AppCenterLogs;
using RENNONOR.Core.Diagnostic;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.S700v2;
using RENNONOR.Core.Services.Resign;
using RENNONOR.Core.Storage;
using RENNONOR.Host.Platform;
using RENNONOR.Presentation.Mobile.Services.Navigation;
using RENNONOR.Presentation.Mobile.View.Controls;
using RENNONOR.Presentation.Mobile.View.Controls.Label;
using RENNONOR.Presentation.Mobile.View.Diagnostics;
using RENNONOR.Presentation.Mobile.View.Dialogs;
using RENNONOR.Presentation.Mobile.ViewModel;
using RENNONOR.Presentation.Mobile.ViewModel.Dialogs;
using RENNONOR.Presentation.Mobile.ViewModel.DiagnosticsViewModel;
using RENNONOR.Presentation.Mobile.ViewModel.LogLevelViewModel;
using RENNONOR.Presentation.Mobile.ViewModel.RunModeViewModel;
using RENNONOR.Presentation.Mobile.ViewModel.Utilities;
using RENNONOR.Tests.Support;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;
using static RENNONOR.Tests.Support.ProductFixture;

namespace RENNONOR.Tests
{
    [Collection(ProductCollection.Name)]
    public class DiagnosticsTests
    {
        readonly ProductFixture _fixture;

        public DiagnosticsTests(ProductFixture fixture) => _fixture = fixture;

        static IPersistentState Stored => RENNONORLocator.Instance.Resolve<IPersistentState>();


        // The page on top of the app's navigation once it is a TPage.
        internal static async Task<TPage> Shown<TPage>() where TPage : Page
        {
            for (int i = 0; i < 100 && !(Top() is TPage); i++)
            {
                await Task.Delay(50);
                FormsHost.WaitForIdle();
            }
            return Assert.IsType<TPage>(Top());
        }

        static Page Top() => (Application.Current.MainPage as NavigationPage)?.CurrentPage;

        internal static List<T> Controls<T>(Element element) where T : Element =>
            ((IElementController)element).LogicalChildren.SelectMany(child => Controls<T>(child).Prepend(child as T)).Where(c => c != null).ToList();

        // The diagnostics screen as the about page opens it (with the product it was started with).
        static async Task<DiagnosticScreen> ShowDiagnostics()
        {
            OnMain(async () => await RENNONORLocator.Instance.Resolve<IMobileNavigationService>()
                .SetNewNavigationPageAsync<DiagnosticsViewModel, Product>(new S700v2PProduct()));
            return await Shown<DiagnosticScreen>();
        }

        [Fact]
        public async Task EasterEggUnlocksDiagnosticsWhereThePickedLogLevelIsAppliedStoredAndShown()
        {
            Stored.StoreDiagnosticsEnabled(false);
            using var s700 = await _fixture.Load<S700v2PProduct>("s700v2-p");
            OnMain(() => DependencyService.Get<IViewModelResignedService>().OnViewModelResigned(s700.Product, null, null));
            var home = (MobileProductViewModel)(await Shown<Presentation.Mobile.TB.View.S700v2.HomeScreen>()).BindingContext;

            for (var tap = 0; tap < 4; tap++)
                OnMain(() => home.EasterEggClickedCommand.Execute(null));
            Assert.False(home.IsDiagnosticsVisible);
            OnMain(() => home.EasterEggClickedCommand.Execute(null));
            Assert.True(Stored.GetIsDiagnosticsEnabled());

            OnMain(() => home.DiagnosticsClickedCommand.Execute(null));
            OnMain(() => Controls<LabelButtonControl>(Top())[1].NavCommand.Execute(null));
            var logLevel = (LogLevelViewModel)(await Shown<LogLevelScreen>()).BindingContext;
            OnMain(() => logLevel.PresetClickedCommand.Execute(logLevel.PresetModeList.Single(o => o.Type == LoggerLevel.ERROR)));
            OnMain(() => logLevel.BackClickedCommand.Execute(null));

            Assert.Equal(LoggerLevel.ERROR, Logger.Instance.Level);
            Assert.Equal(LoggerLevel.ERROR, Stored.GetLogLevel());
            Assert.Equal("ERROR", Controls<LabelButtonControl>(await Shown<DiagnosticScreen>())[1].ButtonText);
        }

        [Fact]
        public async Task StagingRunModeIsStoredAndTracesAndShakesUntilProductionIsPickedAgain()
        {
            Stored.StoreLogLevel(LoggerLevel.WARN);
            Stored.StoreIsShakeToLogEnabled(false);
            async Task Pick(RUN_MODE mode)
            {
                OnMain(() => Controls<LabelButtonControl>(Top())[0].NavCommand.Execute(null));
                var runMode = (RunModeViewModel)(await Shown<RunModeScreen>()).BindingContext;
                OnMain(() => runMode.PresetClickedCommand.Execute(runMode.PresetModeList.Single(o => o.Type == mode)));
                OnMain(() => runMode.BackClickedCommand.Execute(null));
            }
            var rows = Controls<LabelButtonControl>(await ShowDiagnostics());

            await Pick(RUN_MODE.STAGING);
            Assert.Equal((RUN_MODE.STAGING, RUN_MODE.STAGING), (GlobalState.Instance.RunMode, Stored.GetRunMode()));
            Assert.Equal((LoggerLevel.TRACE, true), (Logger.Instance.Level, Accelerometer.IsMonitoring));
            Assert.Equal((RUN_MODE.STAGING.LocalizedName(), false), (rows[0].ButtonText, rows[1].IsAllowedToChange));

            await Pick(RUN_MODE.PRODUCTION);
            Assert.Equal(RUN_MODE.PRODUCTION, Stored.GetRunMode());
            Assert.Equal((LoggerLevel.WARN, false), (Logger.Instance.Level, Accelerometer.IsMonitoring));
            Assert.True(rows[1].IsAllowedToChange);
        }

        [Fact]
        public async Task ShakeToLogSwitchWatchesTheAccelerometerAndAShakeAsksToSendTheLog()
        {
            var shakeSwitch = Controls<LabelSwitchControl>(await ShowDiagnostics()).Single();
            var popups = PopupNavigation.Instance.PopupStack.Count;

            OnMain(() => shakeSwitch.Checked = true);
            Assert.True(Accelerometer.IsMonitoring);
            Assert.True(Stored.GetIsShakeToLogEnabled());
            var start = DateTime.UtcNow;
            OnMain(() =>
            {
                for (var ms = 0; ms <= 300; ms += 50)
                    Accelerometer.Feed(2.5, 0, 0, start.AddMilliseconds(ms));
            });
            var dialog = Assert.IsType<AlertSwitchDialog>(PopupNavigation.Instance.PopupStack.Last());
            Assert.Equal(popups + 1, PopupNavigation.Instance.PopupStack.Count);
            OnMain(() => ((AlertSwitchDialogViewModel)dialog.BindingContext).CancelButtonClickedCommand.Execute(null));

            OnMain(() => shakeSwitch.Checked = false);
            Assert.False(Accelerometer.IsMonitoring);
            Assert.False(Stored.GetIsShakeToLogEnabled());
        }

        [Fact]
        public async Task SendAsksAndSendsTheLogWhenTheUserAgrees()
        {
            var screen = await ShowDiagnostics();
            var send = Controls<Button>(screen).Single(b => b.Command == ((DiagnosticsViewModel)screen.BindingContext).SendClickedCommand);
            var sent = new TaskCompletionSource<ErrorReport>(TaskCreationOptions.RunContinuationsAsynchronously);
            EventHandler<SentErrorReportEventArgs> onSent = (sender, e) => sent.TrySetResult(e.Report);
            Crashes.SentErrorReport += onSent;
            try
            {
                OnMain(() => send.Command.Execute(null));
                var dialog = PopupNavigation.Instance.PopupStack.OfType<AlertSwitchDialog>().Single();
                Assert.False(sent.Task.IsCompleted);

                OnMain(() => ((AlertSwitchDialogViewModel)dialog.BindingContext).OkButtonClickedCommand.Execute(null));

                var report = await sent.Task.WaitAsync(TimeSpan.FromSeconds(10));
                Assert.IsType<HotLogException>(report.Exception);
                var sentLog = File.ReadAllText(Environment.GetEnvironmentVariable("APPCENTER_LOG")).Split($"Error {report.Id}")[1];
                Assert.Matches(@"(?s)Attachment ANDROID_\S+\.log:\nApp: RENNONOR\.ANDROID.* UTC <\w+> ", sentLog);
            }
            finally
            {
                Crashes.SentErrorReport -= onSent;
            }
        }
    }
}
