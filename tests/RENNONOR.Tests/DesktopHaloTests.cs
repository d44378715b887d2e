using System;
using System.Linq;
using System.Threading.Tasks;
using RENNONOR.Core.Products.Halo.HaloX;
using RENNONOR.Core.Products.Halo.Workflows;
using RENNONOR.Host.Platform.Devices;
using RENNONOR.Presentation.Desktop.ViewModel.CustomizeViewModel.HaloX;
using RENNONOR.Presentation.Desktop.ViewModel.CustomizeViewModel.Utilities;
using RENNONOR.Presentation.Desktop.ViewModel.DashboardViewModel.Halo.HaloX;
using RENNONOR.Presentation.Desktop.ViewModel.DashboardViewModel.Halo.Utilities;
using RENNONOR.Presentation.Desktop.ViewModel.EqualizerViewModel.Halo.Utilities;
using RENNONOR.Tests.Support;
using Xunit;
using static RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;

namespace RENNONOR.Tests
{
    // Issue 7: the desktop Halo home's tabs (dashboard, customize, audio settings) over a loaded Halo X
    // and its simulated headset: what the user does on a tab reaches the headset.
    [Collection(ProductCollection.Name)]
    public class DesktopHaloTests
    {
        readonly ProductFixture _fixture;

        public DesktopHaloTests(ProductFixture fixture) => _fixture = fixture;

        [Fact]
        public async Task DashboardSliderAndSwitchReachTheHeadset()
        {
            using var halo = await _fixture.Load<HaloXTXProduct>("halox-tx");
            var dashboard = Dashboard(halo.Product);

            await Apply(() => dashboard.SliderBassBoostValueChanged.Execute(0.7f));
            await Apply(() => dashboard.IsANCEnabled = !halo.Product.ANCEnabled);

            var state = halo.Device<SimulatedHalo>().State;
            Assert.Equal(70, state.Game.BassBoostLevel);
            Assert.Equal(halo.Product.ANCEnabled, state.ANCEnabled);
        }

        [Fact]
        public async Task CustomizeDropDownPickReachesTheHeadset()
        {
            using var halo = await _fixture.Load<HaloXTXProduct>("halox-tx");
            var customize = new CustomizeHaloXViewModel { PCModePresetAction = new HaloPCModePresetActions(true) };
            customize.Start(halo.Product);
            var action = customize.PCModePresetAction;
            var pick = action.FunctionList.First(option => option.Type != (byte)halo.Product.PCModeRemappableButtonFunction);

            await Apply(() => action.FunctionMode = pick);

            Assert.Equal((REMAPPABLE_BUTTON_FUNCTION)pick.Type, halo.Device<SimulatedHalo>().State.RemappedPCModeButtonFunction);
        }

        [Fact]
        public async Task EqualizerPresetPickMakesTheSavedPresetActive()
        {
            var tx = SimulatedHalo.HaloXTX();
            tx.State.Game.SavedPresets[2] = new HaloNBandPreset("Arena", new byte[] { 60, 58, 56, 54, 52, 50, 48, 46, 44, 42 });
            using var halo = await _fixture.Load<HaloXTXProduct>(tx);
            var presets = new EqualizerHaloPresetsAction();
            presets.Start(halo.Product);

            // Saved slot 2 is listed after the basic presets, with the slot index plus 5 as its id.
            var arena = presets.FunctionList.Single(option => option.Name == "Arena");
            Assert.Equal(7, arena.Id);
            await Apply(() => presets.FunctionMode = arena, 2);

            Assert.Equal(EQ_MODE.NBAND, tx.State.Game.EQMode);
            Assert.Equal(2, tx.State.Game.ActivePresetIndex);
            Assert.True(presets.IsEQModeDeletable);
        }

        static DashboardHaloXViewModel Dashboard(HaloXProduct product)
        {
            var dashboard = new DashboardHaloXViewModel
            {
                GamePresetsAction = new HaloGamePresetsActions(),
                SHHPresetsAction = new HaloSHHPresetsActions(),
                MicPresetsAction = new HaloMicPresetsActions(),
            };
            dashboard.Start(product);
            return dashboard;
        }

        // Makes the change and waits until the apply workflows it starts have succeeded.
        async Task Apply(Action change, int workflows = 1)
        {
            var outcomes = _fixture.Outcomes<ApplySettingWorkflow>(workflows);
            change();
            Assert.All(await outcomes, Assert.Null);
        }
    }
}
