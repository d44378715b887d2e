/*
 * Returns LabelTextTemplate for every item and container; it stays null until it is set, for
 * example from XAML.
 */
using Xamarin.Forms;

namespace RENNONOR.Presentation.Desktop.View.DataTemplateSelectors
{
    public class DropDownDataTemplateSelectorNormal : DataTemplateSelector
    {
        public DataTemplate LabelTextTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            return LabelTextTemplate;
        }
    }
}
