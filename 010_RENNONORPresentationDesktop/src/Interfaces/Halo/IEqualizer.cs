/*
 * Callback contract for equalizer screens, split into a game path and a mic path; each gets mode
 * changes and the active advanced EQ with a flag for unsaved edits.
 */
using RENNONOR.Core.Products.Halo;
using static RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;
using System.Collections.Generic;

namespace RENNONOR.Presentation.Desktop.Interfaces.Halo
{
    public interface IEqualizer
    {
        #region Game / System / Mobile

        void OnGameEQModeChanged(EQ_MODE eqMode);
        void OnActiveGameAdvancedEQChanged(AdvancedEQ eq, bool isUnsaved);

        #endregion

        #region Mic / PC

        void OnMicBasicEQChanged(MIC_BASIC_EQ preset);
        void OnMicEQModeChanged(EQ_MODE eqMode);
        void OnActiveMicAdvancedEQChanged(AdvancedEQ eq, bool isUnsaved);
        /// <summary>
        /// Saved mic presets arrive keyed by int.
        /// </summary>
        void OnAllSavedMicAdvancedEQsChanged(Dictionary<int, AdvancedEQ> presets);

        #endregion
    }
}
