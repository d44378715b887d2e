using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using RENNONOR.Core.Hotkeys;
using RENNONOR.Core.Products.Halo.HaloX;
using RENNONOR.Core.Products.Halo.Workflows;
using RENNONOR.Core.Services.Validations;
using RENNONOR.Host.Platform;
using RENNONOR.Host.Platform.Devices;
using RENNONOR.Presentation.Desktop.Localization;
using RENNONOR.Presentation.Desktop.ViewModel.HomeViewModel.Halo.HaloX;
using RENNONOR.Tests.Support;
using Xamarin.Forms;
using Xunit;

namespace RENNONOR.Tests
{
    // The desktop Halo hotkeys tab over a loaded Halo X and the host's global hotkeys.
    // Each test takes its own key: the host keeps what is registered for the whole run, as Windows would.
    [Collection(ProductCollection.Name)]
    public class HotkeyTests
    {
        readonly ProductFixture _fixture;

        public HotkeyTests(ProductFixture fixture) => _fixture = fixture;

        static HotkeyManager Keyboard => (HotkeyManager)DependencyService.Get<IHotkey>();

        static readonly List<KeyModifiers> CtrlAlt = new List<KeyModifiers> { KeyModifiers.Ctrl, KeyModifiers.Alt };

        [Fact]
        public async Task AssignedHotkeyIsStoredAndPressingItTogglesANC()
        {
            using var halo = await _fixture.Load<HaloXTXProduct>("halox-tx");
            var home = await Home(halo.Product);
            var hotkeys = home.HotkeysHaloVM;

            Assert.True(hotkeys.ValidateCommand(HotkeysFunction.ActiveNoiseCancellation, "N", CtrlAlt));
            hotkeys.ActiveNoiseCancellationKeyModifiers = CtrlAlt;
            hotkeys.ActiveNoiseCancellationKey = "N";
            Assert.Equal("N", halo.Product.ActiveNoiseCancellationMacro.Item1);

            bool before = halo.Device<SimulatedHalo>().State.ANCEnabled;
            var outcome = _fixture.Outcomes<ApplySettingWorkflow>();
            Assert.True(Keyboard.Press("n", KeyModifiers.Alt, KeyModifiers.Ctrl));
            Assert.All(await outcome, Assert.Null);
            Assert.Equal(!before, halo.Device<SimulatedHalo>().State.ANCEnabled);
        }

        [Fact]
        public async Task StandAloneKeyIsRefused()
        {
            using var halo = await _fixture.Load<HaloXTXProduct>("halox-tx");
            var hotkeys = (await Home(halo.Product)).HotkeysHaloVM;

            Assert.False(hotkeys.ValidateCommand(HotkeysFunction.MicrophoneMute, "F5", new List<KeyModifiers>()));
            Assert.Equal(Localized.HotkeyAlreadyInUse, hotkeys.HotkeyErrorMessage);
            Assert.False(Keyboard.Press("F5"));
        }

        [Fact]
        public async Task KeyOfAnotherFunctionIsRefused()
        {
            using var halo = await _fixture.Load<HaloXTXProduct>("halox-tx");
            var hotkeys = (await Home(halo.Product)).HotkeysHaloVM;
            Assert.True(hotkeys.ValidateCommand(HotkeysFunction.MicrophoneMute, "J", CtrlAlt));
            hotkeys.MicMuteKeyModifiers = CtrlAlt;
            hotkeys.MicMuteKey = "J";

            Assert.False(hotkeys.ValidateCommand(HotkeysFunction.SuperhumanHearing, "J", CtrlAlt));
            Assert.Equal(Localized.HotkeyAlreadyInUse, hotkeys.HotkeyErrorMessage);
        }

        // On Windows the second registration of a keystroke already fails; the rule is the view model's own check.
        [Fact]
        public void RepeatRuleRefusesTheKeyOfAnotherFunction()
        {
            var rule = new NotRepeatedHotkeysRule<Tuple<string, List<KeyModifiers>>> { ListValues = new List<Tuple<string, List<KeyModifiers>>> { Tuple.Create("J", CtrlAlt) } };

            Assert.False(rule.Check(Tuple.Create("J", new List<KeyModifiers>(CtrlAlt))));
            Assert.True(rule.Check(Tuple.Create("K", CtrlAlt)));
        }

        [Fact]
        public async Task NoiseGateHotkeyDoesNothingWhileTheMicIsMuted()
        {
            var tx = SimulatedHalo.HaloXTX();
            tx.State.MicMuteEnabled = true;
            using var halo = await _fixture.Load<HaloXTXProduct>(tx);
            var hotkeys = (await Home(halo.Product)).HotkeysHaloVM;
            bool gate = halo.Product.MicNoiseGateEnabled;

            Assert.True(hotkeys.ValidateCommand(HotkeysFunction.MicrophoneNoiseGate, "G", CtrlAlt));
            Assert.True(Keyboard.Press("G", KeyModifiers.Ctrl, KeyModifiers.Alt));
            Assert.Equal(gate, halo.Product.MicNoiseGateEnabled);
        }

        [Fact]
        public void DesktopStringsResolve()
        {
            var empty = typeof(Localized).GetProperties(BindingFlags.Public | BindingFlags.Static)
                .Where(property => property.PropertyType == typeof(string) && string.IsNullOrEmpty((string)property.GetValue(null)))
                .Select(property => property.Name);
            Assert.Empty(empty);
        }

        static async Task<HomeHaloXViewModel> Home(HaloXTXProduct product)
        {
            var home = new HomeHaloXViewModel();
            await home.Start(product);
            return home;
        }
    }
}
