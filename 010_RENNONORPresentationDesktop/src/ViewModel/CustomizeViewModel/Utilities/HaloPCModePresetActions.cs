using System.Collections.Generic;
using RENNONOR.Core.ViewModel.Utilities;
using RENNONOR.Presentation.Desktop.ViewModel.Utilities;
using static RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;

namespace RENNONOR.Presentation.Desktop.ViewModel.CustomizeViewModel.Utilities
{
    /// <summary>
    /// The button function in PC mode; a pick is written to
    /// HaloProduct.PCModeRemappableButtonFunction.
    /// </summary>
    public class HaloPCModePresetActions : HaloModeActions<REMAPPABLE_BUTTON_FUNCTION>
    {
        /// <summary>
        /// True for the Halo X home, false for the Halo P home.
        /// </summary>
        public bool IsHaloX { get; }

        public HaloPCModePresetActions(bool isHaloX)
        {
            IsHaloX = isHaloX;
        }

        protected override IEnumerable<REMAPPABLE_BUTTON_FUNCTION> AllFunctions() => HaloProduct.AllPCModeRemappableButtonFunctions;

        /// <summary>
        /// PC mode is never the Xbox mode, so the chat boost toggle keeps its PC name.
        /// </summary>
        protected override string FunctionName(REMAPPABLE_BUTTON_FUNCTION function) => function.LocalizedName(HaloProduct, false);

        protected override REMAPPABLE_BUTTON_FUNCTION CurrentFunction() => HaloProduct.PCModeRemappableButtonFunction;

        protected override void ApplyFunction(REMAPPABLE_BUTTON_FUNCTION function)
        {
            HaloProduct.PCModeRemappableButtonFunction = function;
        }
    }
}
