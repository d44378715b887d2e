/*
 * Builds the equalizer preset page in code: a title bar, ten band sliders bound to per-band
 * view-model properties, dB scales, reset and save buttons, and a pairing overlay covering both
 * rows.
 */
using System;
using RENNONOR.Presentation.Mobile.View.Controls;
using RENNONOR.Presentation.Mobile.TB.View.Halo.Controls;
using RENNONOR.Presentation.Mobile.TB.View.Halo.Controls.EqualizerSlider;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MobileResources = RENNONOR.Presentation.Mobile.Localization.Localized;
using LocalResources = RENNONOR.Presentation.Mobile.TB.TB_Localization.Localized;

namespace RENNONOR.Presentation.Mobile.TB.View.Halo
{
    /// <summary>
    /// CustomGamePresetScreen
    /// </summary>
    public partial class CustomGamePresetScreen : ContentPage
    {
        /// <summary>
        /// Each slider spans all 21 columns and is shifted by -206 + 46 * i, so band 0 sits at -206
        /// and band 9 at 208.
        /// </summary>
        private void InitializeComponent()
        {
            T Resource<T>(string key) => (T)Application.Current.Resources[key];

            var dots = new[] { 1, 1, 1, 1, 1, 1, 1 };
            Resources = new ResourceDictionary();
            Resources.Add("DotsArray", dots);

            SetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);
            BackgroundColor = Resource<Color>("Background");
            NavigationPage.SetHasBackButton(this, false);
            NavigationPage.SetHasNavigationBar(this, false);

            var rootGrid = new Grid
            {
                RowSpacing = 0,
                RowDefinitions =
                {
                    new RowDefinition { Height = 50 },
                    new RowDefinition { Height = GridLength.Star }
                }
            };

            // Title bar
            var titleBar = new TitleBarControl { HeightRequest = 50 };
            Grid.SetRow(titleBar, 0);
            titleBar.SetValue(TitleBarControl.IsBackProperty, true);
            titleBar.SetValue(TitleBarControl.BackSourceProperty, "ic_left_arrow");
            titleBar.TitleStyle = Resource<Style>("TitleBarControlStyle");
            titleBar.SetBinding(TitleBarControl.BackCommandProperty, "BackClickedCommand");
            titleBar.SetBinding(TitleBarControl.TextProperty, "CustomPresetScreenTitle");
            rootGrid.Children.Add(titleBar);

            rootGrid.Children.Add(new BoxView
            {
                VerticalOptions = LayoutOptions.End,
                Margin = new Thickness(0),
                Style = Resource<Style>("BottonLine")
            });

            // Equalizer
            var equalizerGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                RowSpacing = 12,
                RowDefinitions =
                {
                    new RowDefinition { Height = 10 },
                    new RowDefinition { Height = 190 },
                    new RowDefinition { Height = GridLength.Auto }
                },
                ColumnDefinitions = (ColumnDefinitionCollection)new ColumnDefinitionCollectionTypeConverter()
                    .ConvertFromInvariantString("44,36,10,36,10,36,10,36,10,36,10,36,10,36,10,36,10,36,10,36,44")
            };
            Grid.SetRow(equalizerGrid, 1);
            Grid.SetColumn(equalizerGrid, 0);

            string[] bandLabels =
            {
                LocalResources.s31Hz, LocalResources.s63Hz, LocalResources.s125Hz, LocalResources.s250Hz, LocalResources.s500Hz,
                LocalResources.s1kHz, LocalResources.s2kHz, LocalResources.s4kHz, LocalResources.s8kHz, LocalResources.s16kHz
            };
            for (int i = 0; i < bandLabels.Length; i++)
            {
                var bandLabel = new Label { Text = bandLabels[i], Style = Resource<Style>("HzLabelStyle") };
                Grid.SetColumn(bandLabel, 1 + 2 * i);
                Grid.SetRow(bandLabel, 0);
                equalizerGrid.Children.Add(bandLabel);
            }

            StackLayout CreateDots(int column, LayoutOptions horizontalOptions, DataTemplate itemTemplate)
            {
                var dotsLayout = new StackLayout
                {
                    HorizontalOptions = horizontalOptions,
                    VerticalOptions = LayoutOptions.Center,
                    Spacing = 26.8
                };
                Grid.SetColumn(dotsLayout, column);
                Grid.SetRow(dotsLayout, 1);
                BindableLayout.SetItemsSource(dotsLayout, dots);
                BindableLayout.SetItemTemplate(dotsLayout, itemTemplate);
                return dotsLayout;
            }

            Label CreateIndicator(int column, LayoutOptions horizontalOptions, LayoutOptions verticalOptions, Thickness margin, string sign, string value)
            {
                var indicator = new Label
                {
                    HorizontalOptions = horizontalOptions,
                    VerticalOptions = verticalOptions,
                    Margin = margin,
                    Style = Resource<Style>("HzIndicatorsStyle"),
                    FormattedText = new FormattedString
                    {
                        Spans =
                        {
                            new Span { Text = sign, FontSize = 14 },
                            new Span { Text = value }
                        }
                    }
                };
                Grid.SetColumn(indicator, column);
                Grid.SetRow(indicator, 1);
                return indicator;
            }

            // Left scale
            equalizerGrid.Children.Add(CreateDots(0, LayoutOptions.End, CreateFirstPresetDotTemplate()));
            equalizerGrid.Children.Add(CreateIndicator(0, LayoutOptions.End, LayoutOptions.Start, new Thickness(0, -8, 8, 0), "+ ", LocalResources.s9dB));
            equalizerGrid.Children.Add(CreateIndicator(0, LayoutOptions.End, LayoutOptions.Center, new Thickness(0, 0, 8, 0), "  ", LocalResources.s0dB));
            equalizerGrid.Children.Add(CreateIndicator(0, LayoutOptions.End, LayoutOptions.End, new Thickness(0, 0, 8, -6), "- ", LocalResources.s9dB));

            for (int column = 2; column <= 18; column += 2)
            {
                var steps = new Image
                {
                    VerticalOptions = LayoutOptions.Center,
                    Source = ImageSource.FromFile("im_steps")
                };
                Grid.SetRow(steps, 1);
                Grid.SetColumn(steps, column);
                equalizerGrid.Children.Add(steps);
            }

            // Right scale
            equalizerGrid.Children.Add(CreateDots(20, LayoutOptions.Start, CreateSecondPresetDotTemplate()));
            equalizerGrid.Children.Add(CreateIndicator(20, LayoutOptions.Start, LayoutOptions.Start, new Thickness(8, -8, 0, 0), "+ ", LocalResources.s9dB));
            equalizerGrid.Children.Add(CreateIndicator(20, LayoutOptions.Start, LayoutOptions.Center, new Thickness(10, 0, 8, 4), "  ", LocalResources.s0dB));
            equalizerGrid.Children.Add(CreateIndicator(20, LayoutOptions.Start, LayoutOptions.End, new Thickness(8, 0, 0, -6), "- ", LocalResources.s9dB));

            // Reset
            var resetButton = new Button
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.End,
                HeightRequest = 32,
                WidthRequest = 120,
                Margin = new Thickness(10, 0),
                Text = LocalResources.Reset,
                Style = Resource<Style>("PrimaryButtonStyle")
            };
            Grid.SetRow(resetButton, 2);
            Grid.SetColumn(resetButton, 0);
            Grid.SetColumnSpan(resetButton, 5);
            resetButton.SetBinding(Button.CommandProperty, "ResetClickedCommand");
            var unchangedTrigger = new DataTrigger(typeof(Button))
            {
                Binding = new Binding("EqChanged"),
                Value = "False"
            };
            unchangedTrigger.Setters.Add(new Setter { Property = VisualElement.OpacityProperty, Value = 0.5 });
            resetButton.Triggers.Add(unchangedTrigger);
            equalizerGrid.Children.Add(resetButton);

            // Save
            var saveButton = new Button
            {
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.End,
                HeightRequest = 32,
                WidthRequest = 120,
                TextColor = Color.White,
                Margin = new Thickness(10, 0),
                Text = MobileResources.Save,
                Style = Resource<Style>("SecondaryButtonStyle"),
                Opacity = 1
            };
            Grid.SetRow(saveButton, 2);
            Grid.SetColumn(saveButton, 0);
            Grid.SetColumnSpan(saveButton, 21);
            saveButton.SetBinding(Button.CommandProperty, "SaveClickedCommand");
            equalizerGrid.Children.Add(saveButton);

            // Band sliders
            string[] bands = { "31Hz", "63Hz", "125Hz", "250Hz", "500Hz", "1kHz", "2kHz", "4kHz", "8kHz", "16kHz" };
            for (int i = 0; i < bands.Length; i++)
            {
                var slider = new EqualizerSliderControl
                {
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    TranslationX = -206 + 46 * i
                };
                Grid.SetRow(slider, 1);
                Grid.SetColumn(slider, 0);
                Grid.SetColumnSpan(slider, 21);
                slider.SetValue(EqualizerSliderControl.MaxValueProperty, 9d);
                slider.SetValue(EqualizerSliderControl.MinValueProperty, -9d);
                slider.SetValue(EqualizerSliderControl.SliderHeightProperty, i == 0 ? 210 : 200);
                slider.SetBinding(EqualizerSliderControl.OnSliderValueChangedProperty, "OnS" + bands[i] + "BandChanged");
                slider.SetBinding(EqualizerSliderControl.ValueProperty, "S" + bands[i] + "Band");
                equalizerGrid.Children.Add(slider);
            }

            rootGrid.Children.Add(equalizerGrid);

            // Pairing overlay
            var pairingDialog = new PairingTXDialog();
            Grid.SetRow(pairingDialog, 0);
            Grid.SetRowSpan(pairingDialog, 2);
            pairingDialog.SetBinding(VisualElement.IsVisibleProperty, "ISTXPairing");
            rootGrid.Children.Add(pairingDialog);

            Content = rootGrid;
        }
    }
}
