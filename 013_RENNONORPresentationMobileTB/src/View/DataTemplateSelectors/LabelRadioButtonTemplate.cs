/*
 * Item template that makes one LabelRadioButtonControl per displayed item from its type; this
 * class sets no bindings.
 */
using Xamarin.Forms;
using RENNONOR.Presentation.Mobile.TB.View.Viper.Controls;
using RENNONOR.Presentation.Mobile.View.Controls.Label;

namespace RENNONOR.Presentation.Mobile.TB.View.DataTemplateSelectors
{
    public class LabelRadioButtonTemplate : DataTemplate
    {
        public LabelRadioButtonTemplate() : base(typeof(LabelRadioButtonControl))
        {
        }
    }
}
