/*
 * Item template building a title row in code: a styled grid with a centred label bound to Name
 * over a bottom line.
 */
using Xamarin.Forms;
using RENNONOR.Presentation.Mobile.TB.View.Controls.Label;

namespace RENNONOR.Presentation.Mobile.TB.View.DataTemplateSelectors
{
    public class LabelTitleTemplate : DataTemplate
    {
        public LabelTitleTemplate() : base(LoadDataTemplate)
        {
        }

        private static object LoadDataTemplate()
        {
            // Styles are read by key from the app resources each time a row is created; a missing
            // key or a non-Style value throws.
            var grid = new Grid { Style = (Style)Application.Current.Resources["TitleRowStyle"] };
            var view = new Label
            {
                VerticalOptions = LayoutOptions.Center,
            };
            view.SetBinding(Label.TextProperty, new Binding("Name"));
            view.Style = (Style)Application.Current.Resources["LabelRajdhaniMedium14"];
            grid.Children.Add(view);

            // Shares the label's default grid cell and sits at its bottom, 6 units up.
            var bottomLine = new BoxView
            {
                VerticalOptions = LayoutOptions.End,
                Margin = new Thickness(0, 0, 0, 6)
            };
            bottomLine.Style = (Style)Application.Current.Resources["FunctionsBottomLineTitleStyle"];
            grid.Children.Add(bottomLine);
            return grid;
        }

    }
}
