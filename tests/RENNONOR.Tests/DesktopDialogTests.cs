using System;
using System.Linq;
using System.Threading.Tasks;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Products.Halo.HaloX;
using RENNONOR.Core.Products.Halo.Workflows;
using RENNONOR.Host.Platform;
using RENNONOR.Host.Platform.Devices;
using RENNONOR.Presentation.Desktop.Services.Dialog;
using RENNONOR.Presentation.Desktop.ViewModel.Dialogs;
using RENNONOR.Presentation.Desktop.ViewModel.EqualizerViewModel.Halo.HaloX;
using RENNONOR.Presentation.Desktop.ViewModel.EqualizerViewModel.Halo.Utilities;
using RENNONOR.Presentation.Desktop.ViewModel.LandingViewModel;
using RENNONOR.Tests.Support;
using Xunit;

namespace RENNONOR.Tests
{
    // Issues 7 and 12: the desktop dialogs as the desktop view models open them from the locator, over a
    // Halo X loaded on its simulated headset.
    [Collection(ProductCollection.Name)]
    public class DesktopDialogTests
    {
        readonly ProductFixture _fixture;

        public DesktopDialogTests(ProductFixture fixture) => _fixture = fixture;

        // J30: Restore in the Halo settings dialog brings the headset back to its factory settings, and
        // the product reports them.
        [Fact]
        public async Task SettingsDialogRestoreResetsTheHeadset()
        {
            var tx = SimulatedHalo.HaloXTX();
            var defaults = new HaloSettings();
            tx.State.ANCEnabled = !defaults.ANCEnabled;
            tx.State.Game.BassBoostLevel = 90;
            using var halo = await _fixture.Load<HaloXTXProduct>(tx);
            var settings = new DialogSettingsViewModel(halo.Product);

            var outcomes = _fixture.Outcomes<RestoreDefaultsWorkflow>();
            settings.RestoreClickedCommand.Execute(null);
            Assert.All(await outcomes, Assert.Null);

            Assert.Equal(defaults.ANCEnabled, tx.State.ANCEnabled);
            Assert.Equal(defaults.Game.BassBoostLevel, tx.State.Game.BassBoostLevel);
            Assert.Equal(defaults.ANCEnabled, halo.Product.ANCEnabled);
        }

        // J36 through the alert dialog: Save as new asks for a name in the dialog; OK saves the curve on
        // the headset under that name and the dialog turns into the confirmation.
        [Fact]
        public async Task SaveAsNewPresetDialogSavesTheTypedName()
        {
            var tx = SimulatedHalo.HaloXTX();
            tx.State.Game.SavedPresets[2] = new HaloNBandPreset("Arena", new byte[] { 60, 58, 56, 54, 52, 50, 48, 46, 44, 42 });
            using var halo = await _fixture.Load<HaloXTXProduct>(tx);
            var equalizer = new EqualizerHaloXViewModel { IEqualizerPresetsAction = new EqualizerHaloPresetsAction() };
            var shown = new System.Collections.Generic.List<bool>();
            equalizer.InitEqualizerAlertDialogIsVisibleAction(shown.Add);
            OnMain(() => equalizer.Start(halo.Product));
            var presets = (EqualizerHaloPresetsAction)equalizer.IEqualizerPresetsAction;
            var pick = _fixture.Outcomes<ApplySettingWorkflow>(2);
            OnMain(() => presets.FunctionMode = presets.FunctionList.Single(option => option.Name == "Arena"));
            Assert.All(await pick, Assert.Null);

            OnMain(() => equalizer.SaveAsNewPresetClickedCommand.Execute(null));
            var dialog = equalizer.CustomEqualizerAlertDialog;
            Assert.True(dialog.IsAlertDialogVisible && dialog.IsInputTxtVisible);
            dialog.InputTxt = "Mine";
            var save = _fixture.Outcomes<ApplySettingWorkflow>();
            OnMain(() => ((CustomAlertDialogManager)dialog).OkClickedCommand.Execute(null));
            Assert.All(await save, Assert.Null);

            Assert.Contains(tx.State.Game.SavedPresets, preset => preset.Name == "Mine");
            Assert.True(dialog.IsAlertDialogVisible && !dialog.IsInputTxtVisible);
            Assert.Equal(new[] { true, false, true }, shown);
        }

        // J7: the landing page's pairing guide button shows the guide; its close button hides it.
        [Fact]
        public void PairingGuideButtonShowsTheGuide()
        {
            // What the app sets before its landing page (the version shown on it).
            Core.GlobalState.Instance.BuildInfo ??= Xamarin.Forms.DependencyService.Get<Core.Platform.IBuildInfo>();
            var landing = new LandingViewModel();
            var shown = new System.Collections.Generic.List<bool>();
            landing.InitPairingGuideDialogIsVisibleAction(shown.Add);

            OnMain(() => landing.PairingGuideClickedCommand.Execute(null));
            var guide = (CustomPairingGuideDialogManager)landing.CustomPairingGuideDialog;
            Assert.True(guide.IsPairingGuideDialogVisible);
            OnMain(() => guide.CloseClickedCommand.Execute(null));

            Assert.False(guide.IsPairingGuideDialogVisible);
            Assert.Equal(new[] { true, false }, shown.Distinct());
        }

        static void OnMain(Action action)
        {
            FormsHost.MainThread.Invoke(action);
            FormsHost.WaitForIdle();
        }
    }
}
