/*
 * Item template that builds one bound LabelSmallRadioButtonSwipeControl for each list item.
 */
using Xamarin.Forms;
using RENNONOR.Presentation.Mobile.TB.View.Controls.Label;
using RENNONOR.Presentation.Mobile.TB.View.Viper.Controls;

namespace RENNONOR.Presentation.Mobile.TB.View.DataTemplateSelectors
{
    public class LabelSmallCheckBoxSwipeTemplate : DataTemplate
    {
        public LabelSmallCheckBoxSwipeTemplate() : base(LoadDataTemplate)
        {
        }

        /// <summary>
        /// The template calls this each time it creates a view, so no control or binding is shared
        /// between items.
        /// </summary>
        private static object LoadDataTemplate()
        {
            var view = new LabelSmallRadioButtonSwipeControl();

            // The paths are looked up by name on each item at runtime, so the compiler does not
            // check them.
            view.SetBinding(LabelSmallRadioButtonSwipeControl.TitleProperty, new Binding("Name"));
            view.SetBinding(LabelSmallRadioButtonSwipeControl.IsLastItemProperty, new Binding("IsLastItem"));
            view.SetBinding(LabelSmallRadioButtonSwipeControl.IsActiveProperty, new Binding("IsSelected"));
            view.SetBinding(LabelSmallRadioButtonSwipeControl.IsEditItemVisibleProperty, new Binding("CanBeEdited"));

            return view;
        }
    }
}
