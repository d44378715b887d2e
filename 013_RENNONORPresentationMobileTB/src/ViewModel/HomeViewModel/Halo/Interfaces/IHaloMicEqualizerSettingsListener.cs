/*
 * Microphone counterpart of the Bluetooth listener contract: the chosen mic preset as a raw T and
 * an Option<T>, the preset list, and change, edit and delete callbacks.
 */
using System.Collections.ObjectModel;
using RENNONOR.Core.Products;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.Halo.Interfaces
{
    public interface IHaloMicEqualizerSettingsListener<T>
    {
        T MicPresetMode { get; set; }
        Option<T> MicOptionMode { get; set; }
        ObservableCollection<Option<T>> MicPresetModeList { get; set; }

        void OnMicPresetModeChanged(T mode);
        void OnMicPresetModeChanged(Option<T> mode);
        void OnMicPresetModeEdited(Option<T> mode);
        void OnMicPresetModeDeleted(Option<T> mode);

        void SetMicPresetModeList();
    }
}
