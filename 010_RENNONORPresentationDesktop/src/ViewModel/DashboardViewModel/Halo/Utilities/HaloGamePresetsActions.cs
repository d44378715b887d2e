using System.Collections.Generic;
using RENNONOR.Core.ViewModel.Utilities;
using RENNONOR.Presentation.Desktop.ViewModel.Utilities;
using static RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;
using static RENNONOR.Core.ViewModel.HaloViewModel.Types;

namespace RENNONOR.Presentation.Desktop.ViewModel.DashboardViewModel.Halo.Utilities
{
    /// <summary>
    /// The game preset drop-down of the dashboard: the basic game EQs the product offers; a pick
    /// is written to HaloProduct.GameBasicEQ.
    /// </summary>
    public class HaloGamePresetsActions : HaloModeActions<GAME_BASIC_EQ>
    {
        protected override IEnumerable<GAME_BASIC_EQ> AllFunctions() => HaloProduct.AllGameBasicEQs;

        /// <summary>
        /// The basic game EQs share their values with the game option presets, which carry the
        /// names.
        /// </summary>
        protected override string FunctionName(GAME_BASIC_EQ function) => ((GAME_OPTION_PRESET)(byte)function).LocalizedName();

        protected override GAME_BASIC_EQ CurrentFunction() => HaloProduct.GameBasicEQ;

        protected override void ApplyFunction(GAME_BASIC_EQ function)
        {
            HaloProduct.GameBasicEQ = function;
        }
    }
}
