/*
 * Extends the preset listener with a callback for deleted preset modes.
 */
namespace RENNONOR.Core.Products.Listeners
{
    public interface IDeletablePresetSettingsListener<T> : IPresetSettingsListener<T>
    {
        void OnPresetModeDeleted(Option<T> mode);        
    }
}
