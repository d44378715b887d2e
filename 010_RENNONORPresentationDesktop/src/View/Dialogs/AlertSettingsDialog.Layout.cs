/*
 * Builds the alert settings dialog in code: a dimmed overlay holding a centered 660-wide frame,
 * with a close button, a title and three panels laid out in a grid. All binding paths resolve
 * against the dialog itself, because the grid's BindingContext is this. Colors and styles come
 * from the application resource dictionary through Resource.
 */
using Xamarin.Forms;
using RENNONOR.Presentation.Desktop.Localization;
using RENNONOR.Presentation.Desktop.View.Controls.ButtonControls;
using RENNONOR.Presentation.Desktop.View.Controls.Images;
using RENNONOR.Presentation.Desktop.View.Controls.Switches;
using RENNONOR.Presentation.Desktop.View.Renderes;

namespace RENNONOR.Presentation.Desktop.View.Dialogs
{
    public partial class AlertSettingsDialog : ContentView
    {
        /// <summary>
        /// Rows of 62, 95 and 166 hold the header, the restore panel and the audio panel, and the
        /// firmware panel spans rows 1 and 2 of the second column. Each background BoxView is added
        /// before its panel so the panel draws above it. The close button's -20 right margin
        /// cancels the grid's 20 right padding.
        /// </summary>
        private void InitializeComponent()
        {
            BackgroundColor = Resource<Color>("Overlay");

            var frame = new Frame
            {
                WidthRequest = 660,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Padding = new Thickness(0),
                HasShadow = false,
                CornerRadius = 4f,
                BackgroundColor = Resource<Color>("BackgroundPrimary")
            };

            var grid = new Grid
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Padding = new Thickness(20, 0, 20, 20),
                RowDefinitions = (RowDefinitionCollection)new RowDefinitionCollectionTypeConverter().ConvertFromInvariantString("62,95,166"),
                RowSpacing = 9,
                ColumnSpacing = 8,
                ColumnDefinitions = (ColumnDefinitionCollection)new ColumnDefinitionCollectionTypeConverter().ConvertFromInvariantString("*,*"),
                BindingContext = this
            };

            // Close button
            var closeGrid = new Grid
            {
                WidthRequest = 24,
                HeightRequest = 24,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Start,
                Margin = new Thickness(0, 0, -20, 0)
            };
            Grid.SetColumnSpan(closeGrid, 2);
            var closeTap = new TapGestureRecognizer();
            closeTap.SetBinding(TapGestureRecognizer.CommandProperty, "CloseClickedCommand");
            closeGrid.GestureRecognizers.Add(closeTap);
            var closeImage = new SvgImageControl
            {
                WidthRequest = 12,
                HeightRequest = 12,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.End
            };
            closeImage.SetValue(SvgImageControl.SourceProperty, "ic_close.svg");
            closeGrid.Children.Add(closeImage);
            grid.Children.Add(closeGrid);

            // Title
            var titleLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 9, 0, 0),
                Text = Localized.Settings,
                Style = Resource<Style>("LabelRajBold18")
            };
            Grid.SetColumnSpan(titleLabel, 2);
            grid.Children.Add(titleLabel);

            // Restore and tooltips section
            var generalBackground = CreateSectionBackground();
            Grid.SetRow(generalBackground, 1);
            grid.Children.Add(generalBackground);

            var generalPanel = new StackLayout
            {
                Padding = new Thickness(12),
                Spacing = 0
            };
            Grid.SetRow(generalPanel, 1);

            var restoreRow = new StackLayout { Orientation = StackOrientation.Horizontal };
            restoreRow.Children.Add(new Label
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                Text = Localized.RestoreText,
                Style = Resource<Style>("LabelOpen12")
            });
            var restoreButton = new CustomButton
            {
                WidthRequest = 80,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.Center,
                BackgroundColor = Resource<Color>("RatGrayColor"),
                Style = Resource<Style>("DesktopButton")
            };
            restoreButton.SetValue(Button.TextProperty, Localized.Restore);
            restoreButton.SetValue(CustomButton.TooltipTextProperty, Localized.RestoreSettingToottip);
            restoreButton.SetValue(Button.FontFamilyProperty, "OpenSemiBold");
            restoreButton.SetBinding(Button.CommandProperty, "RestoreButtonClickedCommand");
            restoreRow.Children.Add(restoreButton);
            generalPanel.Children.Add(restoreRow);

            generalPanel.Children.Add(new BoxView
            {
                HorizontalOptions = LayoutOptions.Fill,
                Margin = new Thickness(0, 12),
                Style = Resource<Style>("HorizontalLine")
            });

            var toolTipsRow = new StackLayout { Orientation = StackOrientation.Horizontal };
            toolTipsRow.Children.Add(new Label
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                Text = Localized.ToolTips,
                Style = Resource<Style>("LabelOpen12")
            });
            var toolTipsSwitch = new SwitchControl
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(25, 0)
            };
            toolTipsSwitch.SetValue(SwitchControl.TextProperty, Localized.Off);
            toolTipsSwitch.SetValue(SwitchControl.TextOnProperty, Localized.On);
            toolTipsSwitch.SetValue(SwitchControl.TextOffProperty, Localized.Off);
            toolTipsSwitch.SetBinding(SwitchControl.CheckedProperty, "ToolTipsEnabled");
            toolTipsRow.Children.Add(toolTipsSwitch);
            generalPanel.Children.Add(toolTipsRow);
            grid.Children.Add(generalPanel);

            // Firmware section
            var firmwareBackground = CreateSectionBackground();
            Grid.SetRow(firmwareBackground, 1);
            Grid.SetRowSpan(firmwareBackground, 2);
            Grid.SetColumn(firmwareBackground, 1);
            grid.Children.Add(firmwareBackground);

            var firmwarePanel = new StackLayout
            {
                Padding = new Thickness(12),
                Spacing = 0
            };
            Grid.SetRow(firmwarePanel, 1);
            Grid.SetRowSpan(firmwarePanel, 2);
            Grid.SetColumn(firmwarePanel, 1);

            firmwarePanel.Children.Add(new Label
            {
                HorizontalOptions = LayoutOptions.Start,
                Text = Localized.FirmwareVersion,
                Style = Resource<Style>("LabelRajBold16")
            });

            var currentVersionLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Start,
                Margin = new Thickness(0, 10, 0, 0),
                Style = Resource<Style>("LabelOpen12"),
                FormattedText = CreateVersionText(Localized.CurrentVersionFirmware, "CurrentVersion")
            };
            firmwarePanel.Children.Add(currentVersionLabel);

            var newVersionLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Start,
                Style = Resource<Style>("LabelOpen12"),
                FormattedText = CreateVersionText(Localized.NewVersionFirmware, "NewVersion")
            };
            newVersionLabel.SetBinding(VisualElement.IsVisibleProperty, "HasNewVersion");
            firmwarePanel.Children.Add(newVersionLabel);

            var newVersionTextLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Start,
                Margin = new Thickness(0, 16, 0, 0),
                Style = Resource<Style>("LabelOpen10")
            };
            newVersionTextLabel.SetBinding(Label.TextProperty, "NewVersionText");
            firmwarePanel.Children.Add(newVersionTextLabel);

            var newVersionDetailsLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Start,
                Margin = new Thickness(0, 8, 0, 0),
                Text = Localized.NewVersionDetailsFirmware,
                Style = Resource<Style>("LabelOpen10")
            };
            newVersionDetailsLabel.SetBinding(VisualElement.IsVisibleProperty, "HasNewVersion");
            firmwarePanel.Children.Add(newVersionDetailsLabel);

            var versionDetailsLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Start,
                Margin = new Thickness(2, 0, 0, 0),
                Style = Resource<Style>("LabelOpen10")
            };
            versionDetailsLabel.SetBinding(Label.TextProperty, "VersionDetails");
            firmwarePanel.Children.Add(versionDetailsLabel);

            var updateFirmwareButton = new Button
            {
                WidthRequest = 120,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.EndAndExpand,
                Text = Localized.UpdateFirmware,
                BackgroundColor = Resource<Color>("RatGrayColor"),
                FontFamily = "OpenSemiBold",
                Style = Resource<Style>("DesktopButton")
            };
            updateFirmwareButton.SetBinding(VisualElement.IsVisibleProperty, "HasNewVersion");
            updateFirmwareButton.SetBinding(Button.CommandProperty, "UpdateFirmwareButtonClickedCommand");
            firmwarePanel.Children.Add(updateFirmwareButton);
            grid.Children.Add(firmwarePanel);

            // 3D audio personalization section
            var audioBackground = CreateSectionBackground();
            Grid.SetRow(audioBackground, 2);
            grid.Children.Add(audioBackground);

            var audioPanel = new StackLayout
            {
                Margin = new Thickness(12),
                Spacing = 0
            };
            Grid.SetRow(audioPanel, 2);

            var audioHeader = new StackLayout
            {
                Margin = new Thickness(0, 0, 0, 8),
                Spacing = 8,
                Orientation = StackOrientation.Horizontal
            };
            audioHeader.Children.Add(new Label
            {
                HorizontalOptions = LayoutOptions.Start,
                Text = Localized.Audio3DPersonalization,
                Style = Resource<Style>("LabelRajBold16")
            });
            audioHeader.Children.Add(new Image
            {
                WidthRequest = 14,
                HeightRequest = 14,
                VerticalOptions = LayoutOptions.Center,
                Source = "Assets/ic_help.png"
            });
            audioPanel.Children.Add(audioHeader);

            var dimensionsRow = new StackLayout { Orientation = StackOrientation.Horizontal };
            dimensionsRow.Children.Add(new Label
            {
                Margin = new Thickness(8, 0, 0, 0),
                Text = Localized.Dimensions,
                Style = Resource<Style>("LabelOpen12")
            });
            var unitButtons = new StackLayout
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Orientation = StackOrientation.Horizontal
            };

            var cmButton = new Button
            {
                WidthRequest = 60,
                HeightRequest = 22,
                HorizontalOptions = LayoutOptions.End,
                Text = Localized.cm,
                FontFamily = "OpenSemiBold",
                BackgroundColor = Resource<Color>("FauxMayGreen"),
                Style = Resource<Style>("DesktopButton")
            };
            cmButton.SetBinding(Button.CommandProperty, "CmButtonClickedCommand");
            cmButton.Triggers.Add(CreateMetricTypeTrigger("cm", "FauxMayGreen"));
            cmButton.Triggers.Add(CreateMetricTypeTrigger("inch", "UnselectedGrayColor"));
            unitButtons.Children.Add(cmButton);

            var inchButton = new Button
            {
                WidthRequest = 60,
                HeightRequest = 22,
                Text = Localized.inch,
                FontFamily = "OpenSemiBold",
                BackgroundColor = Resource<Color>("UnselectedGrayColor"),
                Style = Resource<Style>("DesktopButton")
            };
            inchButton.SetBinding(Button.CommandProperty, "InchButtonClickedCommand");
            inchButton.Triggers.Add(CreateMetricTypeTrigger("cm", "UnselectedGrayColor"));
            inchButton.Triggers.Add(CreateMetricTypeTrigger("inch", "FauxMayGreen"));
            unitButtons.Children.Add(inchButton);

            dimensionsRow.Children.Add(unitButtons);
            audioPanel.Children.Add(dimensionsRow);

            audioPanel.Children.Add(CreateSeparator());
            audioPanel.Children.Add(CreateMeasureRow(Localized.HeadCircumference, Localized.HeadCircunferenceTooltip, "HeadCircumference"));
            audioPanel.Children.Add(CreateSeparator());
            audioPanel.Children.Add(CreateMeasureRow(Localized.HeadInterAuralArc, Localized.HeadInterAuralTooltip, "HeadInterAuralArc"));
            grid.Children.Add(audioPanel);

            frame.Content = grid;
            Content = frame;
        }

        /// <summary>
        /// The value stored under key must be a T, or the cast throws.
        /// </summary>
        private static T Resource<T>(string key)
        {
            return (T)Application.Current.Resources[key];
        }

        private static BoxView CreateSectionBackground()
        {
            return new BoxView
            {
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Fill,
                CornerRadius = 4,
                BackgroundColor = Resource<Color>("SecondaryDark")
            };
        }

        private static BoxView CreateSeparator()
        {
            return new BoxView
            {
                WidthRequest = 328,
                Margin = new Thickness(0, 10),
                Style = Resource<Style>("HorizontalLine")
            };
        }

        /// <summary>
        /// The first span is fixed text and the second is bound to versionPath, so the caption is
        /// followed by the current value.
        /// </summary>
        private static FormattedString CreateVersionText(string caption, string versionPath)
        {
            var formattedText = new FormattedString();
            formattedText.Spans.Add(new Span { Text = caption });
            var versionSpan = new Span();
            versionSpan.SetBinding(Span.TextProperty, versionPath);
            formattedText.Spans.Add(versionSpan);
            return formattedText;
        }

        /// <summary>
        /// Each unit button gets one trigger per unit, so whichever unit MetricTypeButton holds
        /// turns FauxMayGreen and the other turns UnselectedGrayColor.
        /// </summary>
        private static DataTrigger CreateMetricTypeTrigger(string metricType, string colorKey)
        {
            var trigger = new DataTrigger(typeof(Button))
            {
                Binding = new Binding("MetricTypeButton"),
                Value = metricType
            };
            trigger.Setters.Add(new Setter
            {
                Property = VisualElement.BackgroundColorProperty,
                Value = Resource<Color>(colorKey)
            });
            return trigger;
        }

        private static StackLayout CreateMeasureRow(string caption, string tooltip, string valuePath)
        {
            var row = new StackLayout { Orientation = StackOrientation.Horizontal };
            row.Children.Add(new Label
            {
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(8, 0, 0, 0),
                Text = caption,
                Style = Resource<Style>("LabelOpen12")
            });

            var entry = new RENNONOREntry
            {
                WidthRequest = 60,
                HeightRequest = 22,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, -2, 0, 0),
                MaxLength = 4,
                FontFamily = "OpenSemiBold",
                Style = Resource<Style>("EntryDialog")
            };
            // Input is capped at four characters and flagged numbers-only, and edits write back to
            // valuePath through the Entry.Text binding.
            entry.SetValue(RENNONOREntry.TooltipTextProperty, tooltip);
            entry.SetValue(RENNONOREntry.OnlyNumbersProperty, true);
            entry.SetBinding(Entry.TextProperty, valuePath);

            row.Children.Add(new Frame
            {
                HeightRequest = 26,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, -2, 0, 0),
                Style = Resource<Style>("EntryDialogFrame"),
                Content = entry
            });
            return row;
        }
    }
}
