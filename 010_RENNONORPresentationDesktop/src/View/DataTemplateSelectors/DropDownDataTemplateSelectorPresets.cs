/*
 * Picks one of three templates for drop-down preset entries, using the Option<byte> flags. A null
 * item, or an option that is neither a title nor empty, gets LabelTextTemplate.
 */
using Xamarin.Forms;

using RENNONOR.Core.Products;

namespace RENNONOR.Presentation.Desktop.View.DataTemplateSelectors
{
    public class DropDownDataTemplateSelectorPresets : DataTemplateSelector
    {
        public DataTemplate LabelTextTemplate { get; set; }
        public DataTemplate LabelTitleTemplate { get; set; }
        public DataTemplate LabelEmptyTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // Each non-null item is read as an Option<byte>.
            if (item != null)
            {
                Option<byte> selectedItem = item as Option<byte>;
                // IsTitle is checked before IsEmptyItem, so an option with both flags set gets
                // LabelTitleTemplate.
                if (selectedItem.IsTitle)
                {
                    return LabelTitleTemplate;
                }
                else if (selectedItem.IsEmptyItem)
                {
                    return LabelEmptyTemplate;
                }
            }

            return LabelTextTemplate;
        }
    }
}
