using System.Collections.Generic;
using RENNONOR.Core.ViewModel.Utilities;
using RENNONOR.Presentation.Desktop.ViewModel.Utilities;
using static RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;

namespace RENNONOR.Presentation.Desktop.ViewModel.DashboardViewModel.Halo.Utilities
{
    /// <summary>
    /// The superhuman hearing preset drop-down of the dashboard (Legacy, Footsteps, Gunshots, the
    /// presets the headset's SHH command takes); a pick is written to HaloProduct.SHHPreset.
    /// </summary>
    public class HaloSHHPresetsActions : HaloModeActions<SHH_PRESET>
    {
        static readonly SHH_PRESET[] SHHPresets = { SHH_PRESET.LEGACY, SHH_PRESET.FOOTSTEPS, SHH_PRESET.GUNSHOTS };

        protected override IEnumerable<SHH_PRESET> AllFunctions() => SHHPresets;

        protected override string FunctionName(SHH_PRESET function) => function.LocalizedName();

        protected override SHH_PRESET CurrentFunction() => HaloProduct.SHHPreset;

        protected override void ApplyFunction(SHH_PRESET function)
        {
            HaloProduct.SHHPreset = function;
        }
    }
}
