using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using Dropbox.Api;
using RENNONOR.Core;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Services.Compress;
using RENNONOR.Core.Storage;
using RENNONOR.Host.Platform;
using CustomPairingGuideDialogManager = RENNONOR.Presentation.Desktop.Services.Dialog.CustomPairingGuideDialogManager;
using RENNONOR.Presentation.Mobile.Services.Dropbox;
using RENNONOR.Presentation.Mobile.Services.Rate;
using RENNONOR.Presentation.Mobile.Services.StoreReview;
using RENNONOR.Presentation.Mobile.Storage;
using RENNONOR.Presentation.Mobile.ViewModel;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;
using RENNONOR.Tests.Support;
using Plugin.StoreReview;
using Rg.Plugins.Popup.Services;
using RENNONOR.Core.Analytics;
using RENNONOR.Core.Analytics.AppCenterLogs;
using RENNONOR.Core.Products.ProductManager;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Services.ConnectStatus;
using RENNONOR.Core.Services.Device;
using RENNONOR.Presentation.Mobile.Services.Device;
using RENNONOR.Presentation.Mobile.Services.Dialog;
using RENNONOR.Presentation.Mobile.Services.Navigation;
using RENNONOR.Presentation.Mobile.View.PairingGuide;
using RENNONOR.Presentation.Mobile.ViewModel.FeedbackViewModel;
using RENNONOR.Presentation.Mobile.ViewModel.PairingGuide;
using RENNONOR.Presentation.Mobile.ViewModel.PairingGuide.Objects;
using RENNONOR.Presentation.Mobile.ViewModel.Utilities;
using RENNONOR.Presentation.Mobile.TB.Services.Constants;

namespace RENNONOR.Tests
{
    /// <summary>
    /// Feedback (zip and upload), the rate-app rules and the pairing guides. The locator is built once
    /// per process with what the mobile initializer registers for these jobs.
    /// </summary>
    [Collection(ProductCollection.Name)]
    public class FeedbackTests
    {
        static readonly string[] RateKeys =
        {
            "DATE_APP_WAS_INSTALLED", "DATE_USER_HAS_RATED_THE_APP", "DATE_USER_HAS_SENT_IMPROVE_FEEDBACK",
            "DATE_USER_POSPOSE_TO_RATED_APP", "NUMBER_CUSTOM_EQ_WAS_SAVE", "NUMBER_USER_HAS_POSPOSE_TO_RATED_APP",
            "TIMES_USER_HAS_OPENED_THE_APP"
        };

        public FeedbackTests(ProductFixture fixture)
        {
        }

        static void ClearRateState()
        {
            foreach (var key in RateKeys)
                Preferences.Remove(key);
        }

        static string Screenshot(string name)
        {
            var path = Path.Combine(DependencyService.Get<IFilesystemManager>().TemporaryDirectoryPath, name);
            File.WriteAllBytes(path, new byte[] { 0x89, 0x50, 0x4E, 0x47, 1, 2, 3 });
            return path;
        }

        static ZipArchive Uploaded(string dropboxPath) =>
            ZipFile.OpenRead(Path.Combine(DropboxClient.RootFolder, dropboxPath.TrimStart('/')));

        // FeedbackViewModel.SendCommand's path: the report text and screenshots zipped by ICompress, the
        // zip read back and uploaded by IDropbox into the app's Dropbox folder.
        [Fact]
        public async Task FeedbackZipOfReportAndScreenshotsIsUploaded()
        {
            var shot = Screenshot("feedback-shot.png");
            var zip = new CompressObject
            {
                ZipName = "feedback-test.zip",
                TextFileName = "feedback-test.txt",
                TextInfo = "*Feedback Type:* Bug\n*Experience Description:* Crash",
                ImagesPath = new List<string> { shot }
            };
            File.Delete(Path.Combine(DropboxClient.RootFolder, "tests", "feedback", zip.ZipName));
            var compress = RENNONORLocator.Instance.Resolve<ICompress>();
            Assert.True(compress.CompressFiles(zip));
            var bytes = compress.ConvertFileToByteArray(zip.ZipName);

            var uploaded = await RENNONORLocator.Instance.Resolve<IDropbox>()
                .UploadFileToDropbox(zip.ZipName, "token", "/tests/feedback/{0}", bytes);

            Assert.True(uploaded);
            using (var archive = Uploaded("/tests/feedback/feedback-test.zip"))
            {
                Assert.Equal(new[] { "feedback-shot.png", "feedback-test.txt" }, archive.Entries.Select(e => e.Name).OrderBy(n => n));
                using (var reader = new StreamReader(archive.GetEntry("feedback-test.txt").Open()))
                    Assert.Equal(zip.TextInfo, reader.ReadToEnd());
            }
        }

        // A screenshot that is gone makes the zip fail; an upload without a token is refused, as the
        // app's constants give none unless DROPBOX_ACCESS_TOKEN is set. Neither throws.
        [Fact]
        public async Task FeedbackFailsWithoutScreenshotFileOrToken()
        {
            var compress = RENNONORLocator.Instance.Resolve<ICompress>();
            Assert.False(compress.CompressFiles(new CompressObject
            {
                ZipName = "feedback-missing.zip",
                TextFileName = "feedback-missing.txt",
                TextInfo = "x",
                ImagesPath = new List<string> { Path.Combine(Path.GetTempPath(), "no-such-shot.png") }
            }));

            Assert.False(await RENNONORLocator.Instance.Resolve<IDropbox>()
                .UploadFileToDropbox("feedback-notoken.zip", string.Empty, "/tests/feedback/{0}", new byte[] { 1 }));
        }

        // The custom-EQ save count asks for the store rating at the run mode's threshold; a user who
        // postponed or already rated is not asked again by saves.
        [Fact]
        public void RateDecisionFollowsCustomEQSaves()
        {
            ClearRateState();
            var rate = RENNONORLocator.Instance.Resolve<IRateService>();

            for (int i = 1; i < RATE_TIMES.MAX_TIMES_CUSTOMEQ_SAVES; i++)
                Assert.Equal(RATING_TYPE.NONE, rate.CheckTimesCustomEQSaves());
            Assert.Equal(RATING_TYPE.RATING_STORE, rate.CheckTimesCustomEQSaves());

            rate.PosposeRateApp();
            Assert.Equal(RATING_TYPE.NONE, rate.CheckTimesCustomEQSaves());
            Assert.Equal(1, RENNONORLocator.Instance.Resolve<IPersistentState>().GetNumberPosposeRate());

            ClearRateState();
            Assert.True(rate.SaveDateTimeUserRateApp());
            for (int i = 0; i <= RATE_TIMES.MAX_TIMES_CUSTOMEQ_SAVES; i++)
                Assert.Equal(RATING_TYPE.NONE, rate.CheckTimesCustomEQSaves());
            ClearRateState();
        }

        // Desktop landing (J7): the pairing guide dialog shows through the page's visibility action
        // and its close button runs the action the landing built it with.
        [Fact]
        public void DesktopPairingGuideDialogShowsAndCloses()
        {
            var shown = new List<bool>();
            var dialog = new CustomPairingGuideDialogManager { ShowAction = shown.Add };
            int closes = 0, easterEggs = 0;
            dialog.BuildPairingGuideDialog(close => { closes++; dialog.Close(); }, tapped => easterEggs++);

            dialog.Show();
            Assert.True(dialog.IsPairingGuideDialogVisible);
            dialog.EasterEggsClickedCommand.Execute(null);
            dialog.CloseClickedCommand.Execute(null);

            Assert.False(dialog.IsPairingGuideDialogVisible);
            Assert.Equal(new[] { true, false }, shown);
            Assert.Equal((1, 1), (closes, easterEggs));
        }

        static void OnMain(Action action)
        {
            FormsHost.MainThread.Invoke(action);
            FormsHost.WaitForIdle();
        }

        // The feedback screen's job: the type picked on the types screen comes back to it, Send zips
        // the report and the screenshot, uploads the zip into the app's Dropbox folder and shows the
        // thank-you popup.
        [Fact]
        public async Task FeedbackScreenSendsTypeDescriptionAndScreenshot()
        {
            Environment.SetEnvironmentVariable("DROPBOX_ACCESS_TOKEN", "test-token");
            var feedback = RENNONORLocator.Instance.Resolve<FeedbackViewModel>();
            var types = RENNONORLocator.Instance.Resolve<FeedbackTypesViewModel>();
            var shown = new List<bool>();
            feedback.ShowListScreenshotsAction = shown.Add;
            await feedback.Start(FEEDBACK_MODE.FEEDBACK_FEEDBACK);
            var popups = PopupNavigation.Instance.PopupStack.Count;
            var folder = Path.Combine(DropboxClient.RootFolder, "app_diagnostics", "mobile", "tb", "feedback");
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);

            OnMain(() =>
            {
                types.PresetClickedCommand.Execute(types.PresetModeList.Single(t => t.Type == FEEDBACK_TYPE_MODE.REPORT_BUG));
                feedback.Description = "It crashed";
                feedback.ScreenshootList.Add(new Screenshot { ScreenShootPath = Screenshot("screen-shot.png") });
                feedback.SendClickedCommand.Execute(null);
            });
            for (int i = 0; i < 50 && PopupNavigation.Instance.PopupStack.Count == popups; i++)
            {
                await Task.Delay(100);
                FormsHost.WaitForIdle();
            }

            Assert.Equal(FEEDBACK_TYPE_MODE.REPORT_BUG.LocalizedName(), feedback.FeedbackType);
            Assert.Equal(popups + 1, PopupNavigation.Instance.PopupStack.Count);
            var zipPath = Directory.GetFiles(folder, "*_" + feedback.FeedbackType + ".zip").Single();
            using (var archive = ZipFile.OpenRead(zipPath))
            {
                Assert.Contains(archive.Entries, e => e.Name == "screen-shot.png");
                var text = archive.Entries.Single(e => e.Name.EndsWith(".txt"));
                using (var reader = new StreamReader(text.Open()))
                    Assert.Equal("*Feedback Type:* " + feedback.FeedbackType + "\n*Experience Description:* It crashed", reader.ReadToEnd());
            }
            OnMain(async () => await RENNONORLocator.Instance.Resolve<IMobileNavigationService>().PopAlertDialogAsync());
        }

        // "Yes" on the rate dialog asks the store for its review; after that custom-EQ saves ask no more.
        [Fact]
        public void RateAppDialogAsksTheStore()
        {
            ClearRateState();
            var store = (StandInStore)CrossStoreReview.Current;
            var before = store.ReviewRequests.Count;

            OnMain(() => RENNONORLocator.Instance.Resolve<ICustomAlertDialog>().RateAppDialog());

            Assert.Equal(before + 1, store.ReviewRequests.Count);
            for (int i = 0; i <= RATE_TIMES.MAX_TIMES_CUSTOMEQ_SAVES; i++)
                Assert.Equal(RATING_TYPE.NONE, RENNONORLocator.Instance.Resolve<IRateService>().CheckTimesCustomEQSaves());
            ClearRateState();
        }

        // TB pairing guide menu: a headset's row opens the popup with that headset's guide; the popup's
        // view model also resolves from the locator, as the TB initializer registers it.
        [Fact]
        public async Task PairingGuideMenuOpensTheHeadsetsGuide()
        {
            RENNONORLocator.Instance.Resolve<IMobileNavigationService>()
                .RegisterViewMapping(typeof(PairingGuidePopupViewModel), typeof(PairingGuidePopup));
            var menu = RENNONORLocator.Instance.Resolve<PairingGuideMenuViewModel>();
            await menu.Start();
            var viper = menu.PresetModeList.Single(o => o.Name == RENNONOR.Core.Products.BLE_BASENAME.VIPERX);

            OnMain(() => menu.PresetClickedCommand.Execute(viper));

            var popup = Assert.IsType<PairingGuidePopup>(PopupNavigation.Instance.PopupStack.Last());
            var guide = Assert.IsType<PairingGuidePopupViewModel>(popup.BindingContext);
            Assert.Equal(RENNONOR.Core.Products.BLE_BASENAME.VIPERX, guide.Title2);
            Assert.False(string.IsNullOrEmpty(guide.BannerTextViperXWarning));
            Assert.NotNull(RENNONORLocator.Instance.Resolve<PairingGuidePopupViewModel>());
            OnMain(() => guide.CloseCommand.Execute(null));
        }
    }
}
