using System.Collections.Generic;
using RENNONOR.Core.ViewModel.Utilities;
using RENNONOR.Presentation.Desktop.ViewModel.Utilities;
using static RENNONOR.Core.ViewModel.HaloViewModel.Types;

namespace RENNONOR.Presentation.Desktop.ViewModel.CustomizeViewModel.Utilities
{
    /// <summary>
    /// The auto shut-off drop-down: off, 5, 10, 20 or 30 minutes; a pick is written to
    /// HaloProduct.AutoShutoffTime as its minutes.
    /// </summary>
    public class HaloAutoShutOffPresetsActions : HaloModeActions<AUTO_SHUTOFF_TIME>
    {
        protected override IEnumerable<AUTO_SHUTOFF_TIME> AllFunctions() => RENNONOR.Core.ViewModel.Utilities.Utilities.AllAutoShutOffPresets;

        protected override string FunctionName(AUTO_SHUTOFF_TIME function) => function.LocalizedName();

        protected override AUTO_SHUTOFF_TIME CurrentFunction() => (AUTO_SHUTOFF_TIME)HaloProduct.AutoShutoffTime;

        protected override void ApplyFunction(AUTO_SHUTOFF_TIME function)
        {
            HaloProduct.AutoShutoffTime = (byte)function;
        }
    }
}
