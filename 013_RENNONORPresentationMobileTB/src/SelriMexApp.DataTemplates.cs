/*
 * Builds the data templates the app uses to turn each bound item into a view. Each method returns
 * a DataTemplate whose factory runs once per item and creates a new control. That control binds to
 * the item's "Name", "IsSelected", "IsLastItem" or "HideItem" properties. Styles and a converter
 * are looked up by key in the application's Resources each time the factory runs, so those keys
 * must already be defined.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LocalLabels = RENNONOR.Presentation.Mobile.TB.View.Controls.Label;

namespace RENNONOR.Presentation.Mobile.TB
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelriMexApp : Application
    {
        private DataTemplate CreateSmallToggleButtonTemplate()
        {
            // The lambda runs once per item, so items never share a control; the bindings read
            // from that item's binding context.
            return new DataTemplate(() =>
            {
                var toggleButton = new LocalLabels.LabelSmallToggleButtonControl();
                toggleButton.SetBinding(LocalLabels.LabelSmallToggleButtonControl.TitleProperty, "Name");
                toggleButton.SetBinding(LocalLabels.LabelSmallToggleButtonControl.IsLastItemProperty, "IsLastItem");
                toggleButton.SetBinding(LocalLabels.LabelSmallToggleButtonControl.IsActiveProperty, "IsSelected");
                return toggleButton;
            });
        }

        /// <summary>
        /// Unlike the non-swipe template, this one does not bind IsLastItem, so the control keeps
        /// that property's default.
        /// </summary>
        private DataTemplate CreateSmallToggleButtonSwipeTemplate()
        {
            return new DataTemplate(() =>
            {
                var toggleButton = new LocalLabels.LabelSmallToggleButtonSwipeControl();
                toggleButton.SetBinding(LocalLabels.LabelSmallToggleButtonSwipeControl.TitleProperty, "Name");
                toggleButton.SetBinding(LocalLabels.LabelSmallToggleButtonSwipeControl.IsActiveProperty, "IsSelected");
                return toggleButton;
            });
        }

        private DataTemplate CreateFunctionTitleTemplate()
        {
            return new DataTemplate(() =>
            {
                // Both children go in the grid's single default cell and overlap: the label is
                // centred vertically and the line sits at the bottom.
                var titleRow = new Grid();
                // The cast fails if the key maps to a non-Style resource; the lookup fails when
                // the item is built, not when this method runs.
                titleRow.Style = (Style)Resources["TitleRowStyle"];

                var titleLabel = new Xamarin.Forms.Label
                {
                    VerticalOptions = LayoutOptions.Center
                };
                titleLabel.SetBinding(Xamarin.Forms.Label.TextProperty, "Name");
                titleLabel.Style = (Style)Resources["LabelRajdhaniMedium14"];
                titleRow.Children.Add(titleLabel);

                // With End alignment and a bottom margin of 6, the line sits 6 units above the
                // row's bottom edge.
                var bottomLine = new BoxView
                {
                    VerticalOptions = LayoutOptions.End,
                    Margin = new Thickness(0, 0, 0, 6)
                };
                bottomLine.Style = (Style)Resources["FunctionsBottomLineTitleStyle"];
                titleRow.Children.Add(bottomLine);

                return titleRow;
            });
        }

        private DataTemplate CreateHideableSmallToggleButtonTemplate()
        {
            return new DataTemplate(() =>
            {
                var toggleButton = new LocalLabels.LabelSmallToggleButtonControl();
                toggleButton.SetBinding(LocalLabels.LabelSmallToggleButtonControl.TitleProperty, "Name");
                toggleButton.SetBinding(LocalLabels.LabelSmallToggleButtonControl.IsLastItemProperty, "IsLastItem");
                toggleButton.SetBinding(LocalLabels.LabelSmallToggleButtonControl.IsActiveProperty, "IsSelected");
                // Visibility follows the item's HideItem value as passed through the converter
                // under "InvertBoolConverter", so it updates whenever the item raises a change for
                // HideItem.
                toggleButton.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("HideItem", converter: (IValueConverter)Resources["InvertBoolConverter"]));
                return toggleButton;
            });
        }
    }
}
