/*
 * Item template that creates a LabelRadioButtonSwipeControl from its type for each item shown; no
 * bindings are set here.
 */
using Xamarin.Forms;
using RENNONOR.Presentation.Mobile.TB.View.Viper.Controls;
using RENNONOR.Presentation.Mobile.View.Controls.Label;

namespace RENNONOR.Presentation.Mobile.TB.View.DataTemplateSelectors
{
    public class LabelRadioButtonSwipeTemplate : DataTemplate
    {
        public LabelRadioButtonSwipeTemplate() : base(typeof(LabelRadioButtonSwipeControl))
        {
        }
    }
}
