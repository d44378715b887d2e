using System.Collections.Generic;
using RENNONOR.Core.ViewModel.Utilities;
using RENNONOR.Presentation.Desktop.ViewModel.Utilities;
using static RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;

namespace RENNONOR.Presentation.Desktop.ViewModel.CustomizeViewModel.Utilities
{
    /// <summary>
    /// The wheel function in PC mode; a pick is written to
    /// HaloProduct.PCModeRemappableEncoderFunction.
    /// </summary>
    public class HaloPCWheelPresetActions : HaloModeActions<REMAPPABLE_ENCODER_FUNCTION>
    {
        /// <summary>
        /// True for the Halo X home, false for the Halo P home.
        /// </summary>
        public bool IsHaloX { get; }

        public HaloPCWheelPresetActions(bool isHaloX)
        {
            IsHaloX = isHaloX;
        }

        protected override IEnumerable<REMAPPABLE_ENCODER_FUNCTION> AllFunctions() => HaloProduct.AllPCModeRemappableEncoderFunctions;

        protected override string FunctionName(REMAPPABLE_ENCODER_FUNCTION function) => function.LocalizedName(false, HaloProduct);

        protected override REMAPPABLE_ENCODER_FUNCTION CurrentFunction() => HaloProduct.PCModeRemappableEncoderFunction;

        protected override void ApplyFunction(REMAPPABLE_ENCODER_FUNCTION function)
        {
            HaloProduct.PCModeRemappableEncoderFunction = function;
        }
    }
}
