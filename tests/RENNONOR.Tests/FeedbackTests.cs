using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using Dropbox.Api;
using Plugin.StoreReview;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Air;
using RENNONOR.Core.Products.S700v2;
using RENNONOR.Core.Services.Resign;
using RENNONOR.Core.Storage;
using RENNONOR.Host.Platform;
using RENNONOR.Host.Platform.Devices;
using RENNONOR.Presentation.Mobile.Services.Navigation;
using RENNONOR.Presentation.Mobile.Services.Rate;
using RENNONOR.Presentation.Mobile.View.AirPearl;
using RENNONOR.Presentation.Mobile.View.Dialogs;
using RENNONOR.Presentation.Mobile.View.Feedback;
using RENNONOR.Presentation.Mobile.View.PairingGuide;
using RENNONOR.Presentation.Mobile.ViewModel;
using RENNONOR.Presentation.Mobile.ViewModel.CustomEqViewModel.AirPearl;
using RENNONOR.Presentation.Mobile.ViewModel.Dialogs;
using RENNONOR.Presentation.Mobile.ViewModel.EqualizerViewModel.AirPearl;
using RENNONOR.Presentation.Mobile.ViewModel.FeedbackViewModel;
using RENNONOR.Presentation.Mobile.ViewModel.PairingGuide;
using RENNONOR.Presentation.Mobile.ViewModel.Utilities;
using RENNONOR.Tests.Support;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;
using static RENNONOR.Tests.DiagnosticsTests;
using static RENNONOR.Tests.Support.ProductFixture;

namespace RENNONOR.Tests
{
    /// <summary>
    /// The about page's feedback and links, the rate-app prompt and the pairing guides, as the TB app joins them.
    /// </summary>
    [Collection(ProductCollection.Name)]
    public class FeedbackTests
    {
        readonly ProductFixture _fixture;

        public FeedbackTests(ProductFixture fixture) => _fixture = fixture;

        static IPersistentState Stored => RENNONORLocator.Instance.Resolve<IPersistentState>();

        static async Task<TViewModel> Home<TPage, TViewModel>(Product product) where TPage : Page
        {
            OnMain(() => DependencyService.Get<IViewModelResignedService>().OnViewModelResigned(product, null, null));
            return (TViewModel)(await Shown<TPage>()).BindingContext;
        }

        static async Task<T> Popup<T>(int count) where T : Rg.Plugins.Popup.Pages.PopupPage
        {
            for (int i = 0; i < 100 && PopupNavigation.Instance.PopupStack.Count != count; i++)
                await Task.Delay(50);
            Assert.Equal(count, PopupNavigation.Instance.PopupStack.Count);
            return Assert.IsType<T>(PopupNavigation.Instance.PopupStack.Last());
        }

        // The about page's Feedback: the type picked on the types screen comes back, the picker adds the
        // newest picture, Send zips the report and the picture, uploads the zip into the app's Dropbox
        // folder and thanks the user; closing that returns to the about page and stores the date.
        [Fact]
        public async Task FeedbackFromTheAboutPageUploadsTypeDescriptionAndPickedScreenshot()
        {
            Environment.SetEnvironmentVariable("DROPBOX_ACCESS_TOKEN", "test-token");
            var pictures = Path.Combine(Path.GetDirectoryName(Environment.GetEnvironmentVariable("XAMARIN_ESSENTIALS_PREFERENCES")), "Pictures");
            Directory.CreateDirectory(pictures);
            File.WriteAllBytes(Path.Combine(pictures, "screen-shot.png"), new byte[] { 0x89, 0x50, 0x4E, 0x47, 1, 2, 3 });
            using var s700 = await _fixture.Load<S700v2PProduct>("s700v2-p");
            var about = await Home<Presentation.Mobile.TB.View.S700v2.HomeScreen, MobileProductViewModel>(s700.Product);
            var popups = PopupNavigation.Instance.PopupStack.Count;

            OnMain(() => about.FeedbackClickedCommand.Execute(null));
            var page = await Shown<FeedbackPage>();
            var feedback = (FeedbackViewModel)page.BindingContext;
            OnMain(() => feedback.FeedbackTypeClickedCommand.Execute(null));
            var types = (FeedbackTypesViewModel)(await Shown<FeedbackTypePage>()).BindingContext;
            OnMain(() => types.PresetClickedCommand.Execute(types.PresetModeList.Single(t => t.Type == FEEDBACK_TYPE_MODE.REPORT_BUG)));
            OnMain(() => types.BackClickedCommand.Execute(null));
            await Shown<FeedbackPage>();
            var send = Controls<Button>(page).Single(b => b.Command == feedback.SendClickedCommand);
            Assert.False(send.IsEnabled);
            OnMain(() => { feedback.Description = "It crashed"; feedback.ShowImagePickerClickedCommand.Execute(null); });
            Assert.True(send.IsEnabled);
            OnMain(() => send.Command.Execute(null));
            var thanks = await Popup<AlertSwitchDialog>(popups + 1);

            var zip = Directory.GetFiles(Path.Combine(DropboxClient.RootFolder, "app_diagnostics", "mobile", "tb", "feedback"), "*_" + feedback.FeedbackType + ".zip").Single();
            using (var archive = ZipFile.OpenRead(zip))
            {
                Assert.Contains(archive.Entries, e => e.Name == "screen-shot.png");
                using var reader = new StreamReader(archive.Entries.Single(e => e.Name.EndsWith(".txt")).Open());
                Assert.Equal($"*Feedback Type:* {FEEDBACK_TYPE_MODE.REPORT_BUG.LocalizedName()}\n*Experience Description:* It crashed", reader.ReadToEnd());
            }
            OnMain(() => ((AlertSwitchDialogViewModel)thanks.BindingContext).OkButtonClickedCommand.Execute(null));
            await Shown<Presentation.Mobile.TB.View.S700v2.HomeScreen>();
            Assert.NotNull(Stored.GetDateTimeUserSentImproveFeedback());
            Preferences.Remove("DATE_USER_HAS_SENT_IMPROVE_FEEDBACK");
        }

        // The about page's privacy policy and social links open the app's addresses.
        [Fact]
        public async Task AboutPageLinksOpenTheAppsAddresses()
        {
            using var s700 = await _fixture.Load<S700v2PProduct>("s700v2-p");
            var about = await Home<Presentation.Mobile.TB.View.S700v2.HomeScreen, Presentation.Mobile.TB.ViewModel.HomeViewModel.HomeMobileViewModel>(s700.Product);
            var opened = FormsHost.OpenedUris.Count;

            OnMain(() => about.PrivacyPolicyClickedCommand.Execute(null));
            OnMain(() => about.TwitterClickedCommand.Execute(null));

            var constants = DependencyService.Get<IConstants>();
            Assert.Equal(new[] { constants.PrivacyPolicyLink, constants.TwitterLink }, FormsHost.OpenedUris.Skip(opened).Select(uri => uri.OriginalString));
        }

        // AirPearl's custom EQ: the save that reaches the run mode's count asks whether the user enjoys
        // the app; "Yes" asks the store for its review, and later saves ask no more.
        [Fact]
        public async Task CustomEQSaveAtTheCountAsksForTheStoreReview()
        {
            static void ClearRating()
            {
                foreach (var key in new[] { "DATE_USER_HAS_RATED_THE_APP", "DATE_USER_HAS_SENT_IMPROVE_FEEDBACK", "DATE_USER_POSPOSE_TO_RATED_APP", "NUMBER_USER_HAS_POSPOSE_TO_RATED_APP" })
                    Preferences.Remove(key);
            }
            ClearRating();
            Stored.StoreNumberCustomEQSave(RATE_TIMES.MAX_TIMES_CUSTOMEQ_SAVES - 1);
            var store = (StandInStore)CrossStoreReview.Current;
            var reviews = store.ReviewRequests.Count;
            var earbuds = SimulatedAirDevice.AirPearl();
            using var air = await _fixture.Load<AirPearlProduct>(earbuds, earbuds.Partner);
            var home = await Home<HomeScreen, Presentation.Mobile.ViewModel.HomeViewModel.AirPearl.HomeViewModel>(air.Product);
            OnMain(() => home.EqualizerClickedCommand.Execute(null));
            var equalizer = await Shown<EqualizerScreen>();
            var popups = PopupNavigation.Instance.PopupStack.Count;
            var add = Controls<Button>(equalizer).Single(b => b.Command == ((EqualizerViewModel)equalizer.BindingContext).AddCustomEqClickedCommand);
            async Task Save()
            {
                OnMain(() => add.Command.Execute(null));
                var customEQ = (CustomEQViewModel)(await Shown<CustomEQScreen>()).BindingContext;
                OnMain(() => customEQ.SaveClickedCommand.Execute(null));
                await Shown<EqualizerScreen>();
            }

            await Save();
            var enjoy = await Popup<AlertSwitchDialog>(popups + 1);
            OnMain(() => ((AlertSwitchDialogViewModel)enjoy.BindingContext).OkButtonClickedCommand.Execute(null));

            Assert.Equal(reviews + 1, store.ReviewRequests.Count);
            Assert.NotNull(Stored.GetDateTimeUserRatedApp());
            await Save();
            Assert.Equal(popups, PopupNavigation.Instance.PopupStack.Count);
            ClearRating();
        }

        // The landing page's pairing guide: the TB menu lists the headsets; a row opens the popup with
        // that headset's guide, and Close takes it away.
        [Fact]
        public async Task PairingGuideMenuOpensTheHeadsetsGuide()
        {
            OnMain(() => Application.Current.MainPage = new NavigationPage(new ContentPage()));
            OnMain(async () => await DependencyService.Get<IViewModelResignedService>().NavigateToPairingGuide());
            var menu = await Shown<PairingGuideMenuScreen>();
            var popups = PopupNavigation.Instance.PopupStack.Count;

            var viperX = (Grid)Controls<Label>(menu).Single(l => l.Text == BLE_BASENAME.VIPERX).Parent;
            var tap = viperX.GestureRecognizers.OfType<TapGestureRecognizer>().Single();
            OnMain(() => tap.Command.Execute(tap.CommandParameter));

            var popup = await Popup<PairingGuidePopup>(popups + 1);
            var guide = (PairingGuidePopupViewModel)popup.BindingContext;
            Assert.Equal(BLE_BASENAME.VIPERX, guide.Title2);
            Assert.False(string.IsNullOrEmpty(guide.BannerTextViperXWarning));
            OnMain(() => guide.CloseCommand.Execute(null));
            Assert.Equal(popups, PopupNavigation.Instance.PopupStack.Count);
        }
    }
}
