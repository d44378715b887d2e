/*
 * Picks the row template for each entry in a list of radio options. When LabelTitleTemplate is
 * set, title and subtitle options get it first; they are found by reflection, so an Option of any
 * type argument counts. For the listed option types, the CanBeDeleted flag chooses between the
 * swipe row and the plain row. Every other item gets the plain row.
 */
using Xamarin.Forms;
using Products = RENNONOR.Core.Products;
using static RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;
using static RENNONOR.Core.ViewModel.HaloViewModel.Types;

namespace RENNONOR.Presentation.Mobile.TB.View.DataTemplateSelectors
{
    public class RadioButtonDataTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Returned only from the typed branches, when CanBeDeleted is anything other than false.
        /// </summary>
        public DataTemplate SwipeLabelRadioButtonTemplate { get; set; }
        public DataTemplate LabelRadioButtonTemplate { get; set; }
        /// <summary>
        /// Optional: when set, title and subtitle entries (Option IsTitle/IsSubtitle) get this row
        /// instead of a radio button row.
        /// </summary>
        public DataTemplate LabelTitleTemplate { get; set; }

        /// <summary>
        /// Only the listed option types can get the swipe row; any other item, including null,
        /// falls through to the plain labelled row.
        /// </summary>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // The title check runs first, so a title option of a listed type never gets a radio
            // row, even if it can be deleted.
            if (LabelTitleTemplate != null && IsTitleOption(item))
            {
                return LabelTitleTemplate;
            }

            if (item is Products.Option<Products.AUDIO_PRESET_MODE> op1)
            {

                // For example, an audio preset option with CanBeDeleted false gets the plain row,
                // and one with true gets the swipe row.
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
            } else if (item is Products.Option<SHH_PRESET> op5)
            {

                return op5.CanBeDeleted == false ? LabelRadioButtonTemplate : SwipeLabelRadioButtonTemplate;
            } else if (item is Products.Option<GAME_OPTION_PRESET> op6)
            {

                return op6.CanBeDeleted == false ? LabelRadioButtonTemplate : SwipeLabelRadioButtonTemplate;
            } else if (item is Products.Option<MIC_OPTION_PRESET> op7)
            {

                return op7.CanBeDeleted == false ? LabelRadioButtonTemplate : SwipeLabelRadioButtonTemplate;
            } else if (item is Products.Option<BLUETOOTH_OPTION_PRESET> op8)
            {

                return op8.CanBeDeleted == false ? LabelRadioButtonTemplate : SwipeLabelRadioButtonTemplate;
            }
            else
            {
                // Option types outside the list also land here, so their CanBeDeleted flag is
                // never read.
                return LabelRadioButtonTemplate;
            }
        }

        /// <summary>
        /// True for an Option of any type whose IsTitle or IsSubtitle is set.
        /// </summary>
        private static bool IsTitleOption(object item)
        {
            var type = item?.GetType();
            // Only an item whose runtime type is a closed Option<T> passes. A type derived from
            // Option<T> has a different type, so it fails this check.
            if (type == null || !type.IsGenericType || type.GetGenericTypeDefinition() != typeof(Products.Option<>))
            {
                return false;
            }

            // Option<byte> supplies only the property names. The values are read through the
            // item's own runtime type.
            return (bool)type.GetProperty(nameof(Products.Option<byte>.IsTitle)).GetValue(item)
                || (bool)type.GetProperty(nameof(Products.Option<byte>.IsSubtitle)).GetValue(item);
        }

    }
}
