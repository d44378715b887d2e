using System.Collections.Generic;
using RENNONOR.Core.ViewModel.Utilities;
using RENNONOR.Presentation.Desktop.ViewModel.Utilities;
using static RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;

namespace RENNONOR.Presentation.Desktop.ViewModel.CustomizeViewModel.Utilities
{
    /// <summary>
    /// The button function in console mode; a pick is written to
    /// HaloProduct.ConsoleModeRemappableButtonFunction.
    /// </summary>
    public class HaloConsoleModePresetActions : HaloModeActions<REMAPPABLE_BUTTON_FUNCTION>
    {
        /// <summary>
        /// True for the Halo X home, whose console mode is the Xbox mode; false for the Halo P
        /// home (PlayStation).
        /// </summary>
        public bool IsHaloX { get; }

        public HaloConsoleModePresetActions(bool isHaloX)
        {
            IsHaloX = isHaloX;
        }

        protected override IEnumerable<REMAPPABLE_BUTTON_FUNCTION> AllFunctions() => HaloProduct.AllConsoleModeRemappableButtonFunctions;

        protected override string FunctionName(REMAPPABLE_BUTTON_FUNCTION function) => function.LocalizedName(HaloProduct, IsHaloX);

        protected override REMAPPABLE_BUTTON_FUNCTION CurrentFunction() => HaloProduct.ConsoleModeRemappableButtonFunction;

        protected override void ApplyFunction(REMAPPABLE_BUTTON_FUNCTION function)
        {
            HaloProduct.ConsoleModeRemappableButtonFunction = function;
        }
    }
}
