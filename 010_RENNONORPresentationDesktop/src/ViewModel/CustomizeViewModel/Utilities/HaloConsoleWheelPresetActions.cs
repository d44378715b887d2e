using System.Collections.Generic;
using RENNONOR.Core.ViewModel.Utilities;
using RENNONOR.Presentation.Desktop.ViewModel.Utilities;
using static RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;

namespace RENNONOR.Presentation.Desktop.ViewModel.CustomizeViewModel.Utilities
{
    /// <summary>
    /// The wheel function in console mode (Xbox for Halo X, PlayStation for Halo P); a pick is
    /// written to HaloProduct.ConsoleModeRemappableEncoderFunction.
    /// </summary>
    public class HaloConsoleWheelPresetActions : HaloModeActions<REMAPPABLE_ENCODER_FUNCTION>
    {
        /// <summary>
        /// True for the Halo X home, false for the Halo P home.
        /// </summary>
        public bool IsHaloX { get; }

        public HaloConsoleWheelPresetActions(bool isHaloX)
        {
            IsHaloX = isHaloX;
        }

        protected override IEnumerable<REMAPPABLE_ENCODER_FUNCTION> AllFunctions() => HaloProduct.AllConsoleModeRemappableEncoderFunctions;

        protected override string FunctionName(REMAPPABLE_ENCODER_FUNCTION function) => function.LocalizedName(true, HaloProduct);

        protected override REMAPPABLE_ENCODER_FUNCTION CurrentFunction() => HaloProduct.ConsoleModeRemappableEncoderFunction;

        protected override void ApplyFunction(REMAPPABLE_ENCODER_FUNCTION function)
        {
            HaloProduct.ConsoleModeRemappableEncoderFunction = function;
        }
    }
}
