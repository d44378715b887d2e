using System.Collections.Generic;
using System.Linq;
using RENNONOR.Core.ViewModel.Utilities;
using RENNONOR.Presentation.Desktop.ViewModel.Utilities;
using static RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;
using static RENNONOR.Core.ViewModel.HaloViewModel.Types;

namespace RENNONOR.Presentation.Desktop.ViewModel.DashboardViewModel.Halo.Utilities
{
    /// <summary>
    /// The mic preset drop-down of the dashboard: the basic mic EQs; a pick is written to
    /// HaloProduct.MicBasicEQ. The unsaved slot and the saved advanced slots (5 to 14) are shown
    /// by name when the headset reports them, but are not offered in the list.
    /// </summary>
    public class HaloMicPresetsActions : HaloModeActions<MIC_BASIC_EQ>
    {
        protected override IEnumerable<MIC_BASIC_EQ> AllFunctions() => HaloProduct.AllMicBasicEQs;

        protected override string FunctionName(MIC_BASIC_EQ function)
        {
            // A saved slot carries the name the user gave it.
            var saved = HaloProduct?.AllSavedMicAdvancedEQs.Values.FirstOrDefault(preset => preset.IndexPadding == (byte)function);
            if (saved != null)
                return saved.Name;

            return ((MIC_OPTION_PRESET)(byte)function).LocalizedName();
        }

        protected override MIC_BASIC_EQ CurrentFunction() => HaloProduct.MicBasicEQ;

        protected override void ApplyFunction(MIC_BASIC_EQ function)
        {
            HaloProduct.MicBasicEQ = function;
        }
    }
}
