using Xamarin.Forms;
using Products = RENNONOR.Core.Products;

namespace RENNONOR.Presentation.Mobile.TB.View.DataTemplateSelectors
{
    /// <summary>
    /// Both templates must be set before the list renders, since whichever one is chosen is
    /// returned as is, even when null.
    /// </summary>
    public class RadioButtonDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate SwipeLabelRadioButtonTemplate { get; set; }
        public DataTemplate LabelRadioButtonTemplate { get; set; }

        /// <summary>
        /// Only the four listed option types can get the swipe row; any other item, including null,
        /// falls through to the plain labelled row.
        /// </summary>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item is Products.Option<Products.AUDIO_PRESET_MODE> op1)
            {

                // Items whose CanBeDeleted is false keep the plain row so they cannot be swiped
                // away.
                return op1.CanBeDeleted == false ? LabelRadioButtonTemplate : SwipeLabelRadioButtonTemplate;
            } else if (item is Products.Option<Products.Viper.LED_MODE> op2)
            {

                return op2.CanBeDeleted == false ? LabelRadioButtonTemplate : SwipeLabelRadioButtonTemplate;
            } else if (item is Products.Option<Products.Viper.LEDColor> op3)
            {

                return op3.CanBeDeleted == false ? LabelRadioButtonTemplate : SwipeLabelRadioButtonTemplate;
            } else if (item is Products.Option<Products.S700v2.GAME_PRESET_MODE> op4)
            {

                return op4.CanBeDeleted == false ? LabelRadioButtonTemplate : SwipeLabelRadioButtonTemplate;
            }
            else
            {
                return LabelRadioButtonTemplate;
            }
        }

    }
}
