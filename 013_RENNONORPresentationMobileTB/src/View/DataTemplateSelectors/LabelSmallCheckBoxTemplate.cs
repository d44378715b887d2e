/*
 * Item template that builds a LabelSmallToggleButtonControl per list item, bound to the item's
 * name, last-item flag and selection.
 */
using Xamarin.Forms;
using RENNONOR.Presentation.Mobile.TB.View.Controls.Label;
using RENNONOR.Presentation.Mobile.TB.View.Viper.Controls;
using RENNONOR.Presentation.Mobile.View.Controls.Label;

namespace RENNONOR.Presentation.Mobile.TB.View.DataTemplateSelectors
{
    public class LabelSmallCheckBoxTemplate : DataTemplate
    {
        public LabelSmallCheckBoxTemplate() : base(LoadDataTemplate)
        {
        }

        /// <summary>
        /// Runs on each view creation, so each item has its own control; unlike the swipe variant,
        /// no edit binding is set.
        /// </summary>
        private static object LoadDataTemplate()
        {
            var view = new LabelSmallToggleButtonControl();

            view.SetBinding(LabelSmallToggleButtonControl.TitleProperty, new Binding("Name"));
            view.SetBinding(LabelSmallToggleButtonControl.IsLastItemProperty, new Binding("IsLastItem"));
            view.SetBinding(LabelSmallToggleButtonControl.IsActiveProperty, new Binding("IsSelected"));

            return view;
        }
    }
}
