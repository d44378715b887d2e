/*
 * Extends the mode listener with equalizer state: the audio path, the current EQ_MODE, whether the
 * mode can be deleted, and a text for when the preset limit is reached.
 */
using RENNONOR.Core.Products;

using System;
using static RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;

namespace RENNONOR.Presentation.Desktop.Interfaces
{
    public interface IEqualizerModeListener<T> : IModeListener<T>, ILifecycleObject
    {
        String PresetsLimitReachedText { get; set; }
        bool IsEQModeDeletable { get; set; }
        AUDIO_PATH AudioPath { get; set; }
        EQ_MODE EQMode { get; set; }

        void AddUnsavedFunctionMode();

        /// <summary>
        /// Sets the mode together with the product and audio path it belongs to.
        /// </summary>
        void SetMode(Product product, AUDIO_PATH audioPath, T mode);

        void OnEQModeChanged(AUDIO_PATH audioPath, EQ_MODE eqMode);

        void OnEQModeChanged();
    }
}
