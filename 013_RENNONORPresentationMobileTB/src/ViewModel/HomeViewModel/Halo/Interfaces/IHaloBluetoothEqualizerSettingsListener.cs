/*
 * Contract for a view model holding the chosen Bluetooth equalizer preset, both as a raw T and as
 * an Option<T>, plus the preset list, and handling change, edit and delete callbacks.
 */
using System.Collections.ObjectModel;
using RENNONOR.Core.Products;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.Halo.Interfaces
{
    public interface IHaloBluetoothEqualizerSettingsListener<T>
    {
        T BluetoothPresetMode { get; set; }
        Option<T> BluetoothOptionMode { get; set; }

        ObservableCollection<Option<T>> BluetoothPresetModeList { get; set; }

        void OnBluetoothPresetModeChanged(T mode);
        void OnBluetoothPresetModeChanged(Option<T> mode);
        void OnBluetoothPresetModeEdited(Option<T> mode);
        void OnBluetoothPresetModeDeleted(Option<T> mode);

        void SetBluetoothPresetModeList();
    }
}
