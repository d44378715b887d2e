/*
 * Item template producing a LabelTitleControl per item, with only its title bound to the item's
 * Name.
 */
using Xamarin.Forms;
using RENNONOR.Presentation.Mobile.TB.View.Controls.Label;

namespace RENNONOR.Presentation.Mobile.TB.View.DataTemplateSelectors
{
    public class LabelTitleControlTemplate : DataTemplate
    {
        public LabelTitleControlTemplate() : base(LoadDataTemplate)
        {
        }

        /// <summary>
        /// Called per view creation, so items share no control.
        /// </summary>
        private static object LoadDataTemplate()
        {
            var view = new LabelTitleControl();

            view.SetBinding(LabelTitleControl.TitleProperty, new Binding("Name"));

            return view;
        }
    }
}
