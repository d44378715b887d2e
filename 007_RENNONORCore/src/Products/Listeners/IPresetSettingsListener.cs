/*
 * Contract for a listener that holds the current preset mode, its Option form and the list of
 * options, and receives mode changes, edits and list refreshes.
 */
using System.Collections.ObjectModel;

namespace RENNONOR.Core.Products.Listeners
{
    public interface IPresetSettingsListener<T>
    {
        T PresetMode { get; set; }
        Option<T> OptionMode { get; set; }
        ObservableCollection<Option<T>> PresetModeList { get; set; }       
        void OnPresetModeChanged(T mode);
        void OnPresetModeChanged(Option<T> mode);
        void OnPresetModeEdited(Option<T> mode);
        void SetPresetModeList();
    }
}
