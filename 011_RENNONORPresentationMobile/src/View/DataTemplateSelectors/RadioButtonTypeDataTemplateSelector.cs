using Xamarin.Forms;
using Products = RENNONOR.Core.Products;

namespace RENNONOR.Presentation.Mobile.View.DataTemplateSelectors
{
    /// <summary>
    /// Picks the row of a preset list by the option's kind: a title (or subtitle) option gets
    /// LabelTitleTemplate, any other item LabelRadioButtonTemplate.
    /// </summary>
    public class RadioButtonTypeDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate LabelRadioButtonTemplate { get; set; }
        public DataTemplate LabelTitleTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            var type = item?.GetType();
            if (LabelTitleTemplate != null && type != null && type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Products.Option<>)
                && ((bool)type.GetProperty(nameof(Products.Option<byte>.IsTitle)).GetValue(item)
                    || (bool)type.GetProperty(nameof(Products.Option<byte>.IsSubtitle)).GetValue(item)))
            {
                return LabelTitleTemplate;
            }

            return LabelRadioButtonTemplate;
        }
    }
}
