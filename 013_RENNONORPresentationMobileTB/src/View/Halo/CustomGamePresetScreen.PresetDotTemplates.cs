/*
 * Builds data templates that draw each preset dot as a centered box view, styled by a shared named
 * style looked up in the page's resources before the application's.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Mobile.TB.View.Halo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomGamePresetScreen : ContentPage
    {
        private const string PresetDotStyleKey = "CustomPresetDotStyle";

        private DataTemplate CreateFirstPresetDotTemplate()
        {
            // The style lookup runs inside the factory, so it repeats for every dot the template
            // creates.
            return new DataTemplate(() => new BoxView
            {
                HorizontalOptions = LayoutOptions.Center,
                Style = FindPresetDotStyle()
            });
        }

        private DataTemplate CreateSecondPresetDotTemplate()
        {
            return new DataTemplate(() => new BoxView
            {
                HorizontalOptions = LayoutOptions.Center,
                Style = FindPresetDotStyle()
            });
        }

        private Style FindPresetDotStyle()
        {
            object value;
            // Page resources take precedence; a match that isn't a Style returns null without
            // checking application resources.
            if (Resources != null && Resources.TryGetValue(PresetDotStyleKey, out value))
            {
                return value as Style;
            }

            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(PresetDotStyleKey, out value))
            {
                return value as Style;
            }

            return null;
        }
    }
}
