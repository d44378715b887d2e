#pragma warning disable 1591

using System.Reflection;

namespace RENNONOR.Presentation.Mobile.TB.View.Controls.Sliders {
    using Xamarin.Forms;
    
    
    public partial class FlatSliderOptionalSwitchControl : Xamarin.Forms.ContentView {
        
        private FlatSliderOptionalSwitchControl @this;
        private BoxView dot1, dot2, dot3, dot4, dot5, dot6, dot7, dot8, dot9, dot10, dot11;

        private void __InitComponentRuntime() {
            Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(FlatSliderOptionalSwitchControl));
            @this = this.FindByName<FlatSliderOptionalSwitchControl>("this");
            dot1 = this.FindByName<BoxView>("dot1"); dot2 = this.FindByName<BoxView>("dot2"); dot3 = this.FindByName<BoxView>("dot3");
            dot4 = this.FindByName<BoxView>("dot4"); dot5 = this.FindByName<BoxView>("dot5"); dot6 = this.FindByName<BoxView>("dot6");
            dot7 = this.FindByName<BoxView>("dot7"); dot8 = this.FindByName<BoxView>("dot8"); dot9 = this.FindByName<BoxView>("dot9");
            dot10 = this.FindByName<BoxView>("dot10"); dot11 = this.FindByName<BoxView>("dot11");
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void InitializeComponent() {
            if (Xamarin.Forms.Internals.ResourceLoader.IsEnabled) {
                var resourceLoader = new Xamarin.Forms.Internals.ResourceLoader.ResourceLoadingQuery();
                resourceLoader.AssemblyName = typeof(FlatSliderOptionalSwitchControl).GetTypeInfo().Assembly.GetName(); resourceLoader.ResourcePath = "View/Controls/Sliders/FlatSliderOptionalSwitchControl.xaml";
                resourceLoader.Instance = this;
                if (Xamarin.Forms.Internals.ResourceLoader.CanProvideContentFor(resourceLoader)) { __InitComponentRuntime (); return; }
            }
            if (Xamarin.Forms.Xaml.Internals.XamlLoader.XamlFileProvider != null && Xamarin.Forms.Xaml.Internals.XamlLoader.XamlFileProvider(this.GetType()) != null) { __InitComponentRuntime(); return; }

            object FindResource(string key) => Application.Current.Resources[key];

            Setter HalfOpacity() => new Setter { Property = VisualElement.OpacityProperty, Value = 0.5 };

            DataTrigger CreateTrigger(System.Type targetType, string path, string value, params Setter[] setters) {
                var trigger = new DataTrigger(targetType) { Binding = new Binding(path), Value = value };
                foreach (var setter in setters)
                    trigger.Setters.Add(setter);
                return trigger;
            }

            Label CreateIndicatorLabel(int column, LayoutOptions horizontalOptions, string textPath) {
                var label = new Label();
                Grid.SetRow(label, 1);
                Grid.SetColumn(label, column);
                label.HorizontalOptions = horizontalOptions;
                label.VerticalOptions = LayoutOptions.Start;
                label.SetBinding(Label.TextProperty, textPath);
                label.Style = (Style)FindResource("FlatPercentageStyle");
                label.Triggers.Add(CreateTrigger(typeof(Label), "IsPresetSectionEnabled", "False", HalfOpacity()));
                label.Triggers.Add(CreateTrigger(typeof(Label), "IsControlEnabled", "False", HalfOpacity()));
                return label;
            }

            dot1 = new BoxView();
            dot2 = new BoxView();
            dot3 = new BoxView();
            dot4 = new BoxView();
            dot5 = new BoxView();
            dot6 = new BoxView();
            dot7 = new BoxView();
            dot8 = new BoxView();
            dot9 = new BoxView();
            dot10 = new BoxView();
            dot11 = new BoxView();
            var dots = new[] { dot1, dot2, dot3, dot4, dot5, dot6, dot7, dot8, dot9, dot10, dot11 };

            Xamarin.Forms.Internals.INameScope namescope = Xamarin.Forms.Internals.NameScope.GetNameScope(this) ?? new Xamarin.Forms.Internals.NameScope ();
            Xamarin.Forms.Internals.NameScope.SetNameScope(this, namescope);
            namescope.RegisterName ("this", this);
            if (this.StyleId == null)
                this.StyleId = "this";
            for (int i = 0; i < dots.Length; i++) {
                var name = "dot" + (i + 1);
                namescope.RegisterName(name, dots[i]);
                if (dots[i].StyleId == null)
                    dots[i].StyleId = name;
            }
            this.@this = this;

            var rootLayout = new StackLayout { Orientation = StackOrientation.Vertical };
            rootLayout.BindingContext = this;

            var headerLayout = new StackLayout {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(20, 12, 20, 10),
            };

            var iconImage = new Image {
                Aspect = Aspect.AspectFit,
                HeightRequest = 20,
                WidthRequest = 20,
                Margin = new Thickness(0, 0, 4, 0),
            };
            iconImage.SetBinding(Image.SourceProperty, "Icon");
            iconImage.Triggers.Add(CreateTrigger(typeof(Image), "Icon", "",
                new Setter { Property = VisualElement.IsVisibleProperty, Value = false }));
            headerLayout.Children.Add(iconImage);

            var titleLabel = new Label {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.Center,
            };
            titleLabel.SetBinding(Label.TextProperty, "Text");
            titleLabel.SetBinding(Label.FontSizeProperty, "FontSize");
            titleLabel.FontFamily = "OpenSansBold";
            titleLabel.Style = (Style)FindResource("BaseLabel");
            titleLabel.Triggers.Add(CreateTrigger(typeof(Label), "IsControlEnabled", "False", HalfOpacity()));
            headerLayout.Children.Add(titleLabel);

            var switchImage = new Image {
                Aspect = Aspect.AspectFit,
                HeightRequest = 28,
                WidthRequest = 49,
                HorizontalOptions = LayoutOptions.End,
            };
            switchImage.SetBinding(VisualElement.IsVisibleProperty, "SwitchVisible");
            var switchConverter = new RENNONOR.Presentation.Mobile.Converters.BoolToObjectConverter<string> {
                FalseObject = "ic_switch_off",
                TrueObject = "ic_switch_on",
            };
            switchImage.SetBinding(Image.SourceProperty, new Binding("Checked", converter: switchConverter));
            var switchTap = new TapGestureRecognizer();
            switchTap.Tapped += TapGestureRecognizer_Tapped;
            switchImage.GestureRecognizers.Add(switchTap);
            headerLayout.Children.Add(switchImage);
            rootLayout.Children.Add(headerLayout);

            var informationLabel = new Label { Margin = new Thickness(20, 0, 0, 10) };
            informationLabel.SetBinding(VisualElement.IsVisibleProperty, "IsInformationTextVisible");
            informationLabel.SetBinding(Label.TextProperty, "InformationText");
            informationLabel.Style = (Style)FindResource("LabelRajdhaniMedium14");
            rootLayout.Children.Add(informationLabel);

            var presetLayout = new StackLayout {
                HeightRequest = 35,
                Margin = new Thickness(21, 0, 21, 10),
                Orientation = StackOrientation.Horizontal,
            };
            presetLayout.SetBinding(VisualElement.IsVisibleProperty, "IsPresetVisible");
            var presetTap = new TapGestureRecognizer();
            presetTap.SetBinding(TapGestureRecognizer.CommandProperty, "PresetCommand");
            presetLayout.GestureRecognizers.Add(presetTap);
            presetLayout.Triggers.Add(CreateTrigger(typeof(StackLayout), "IsPresetSectionEnabled", "False", HalfOpacity()));

            var presetTitleLabel = new Label {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.Center,
                Text = RENNONOR.Presentation.Mobile.TB.TB_Localization.Localized.Preset,
            };
            presetTitleLabel.Style = (Style)FindResource("LabelOpenSansBold13");
            presetLayout.Children.Add(presetTitleLabel);

            var presetValueLabel = new Label {
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(15, 0),
                HorizontalTextAlignment = TextAlignment.End,
            };
            presetValueLabel.SetBinding(Label.TextProperty, "PresetValue");
            presetValueLabel.Style = (Style)FindResource("LabelOpenSansRegular13");
            presetLayout.Children.Add(presetValueLabel);

            var presetArrowImage = new Image {
                VerticalOptions = LayoutOptions.Center,
                Source = "ic_right_arrow",
            };
            presetLayout.Children.Add(presetArrowImage);
            rootLayout.Children.Add(presetLayout);

            var sliderGrid = new Grid {
                ColumnSpacing = 0,
                RowSpacing = 0,
                Margin = new Thickness(29, 0),
            };
            sliderGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            sliderGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(45) });
            sliderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            sliderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            sliderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            sliderGrid.Children.Add(CreateIndicatorLabel(0, LayoutOptions.Start, "StartIndicatorText"));
            sliderGrid.Children.Add(CreateIndicatorLabel(2, LayoutOptions.Center, "CenterIndicatorText"));
            var endIndicatorLabel = CreateIndicatorLabel(3, LayoutOptions.End, "EndIndicatorText");
            endIndicatorLabel.Margin = new Thickness(0, 0, -5, 0);
            sliderGrid.Children.Add(endIndicatorLabel);

            var dotsLayout = new FlexLayout();
            Grid.SetRow(dotsLayout, 1);
            Grid.SetColumn(dotsLayout, 0);
            Grid.SetColumnSpan(dotsLayout, 4);
            dotsLayout.Style = (Style)FindResource("Dots");
            dot1.Color = (Color)FindResource("DarkGrayOn");
            dot6.WidthRequest = 3;
            dot6.HeightRequest = 9;
            dot6.CornerRadius = new CornerRadius(2);
            foreach (var dot in dots) {
                dot.Style = (Style)FindResource("DotStyle");
                dotsLayout.Children.Add(dot);
            }
            sliderGrid.Children.Add(dotsLayout);

            var slider = new Slider();
            Grid.SetRow(slider, 2);
            Grid.SetColumn(slider, 0);
            Grid.SetColumnSpan(slider, 4);
            slider.SetBinding(Slider.ValueProperty, "Value");
            slider.SetBinding(Slider.MinimumProperty, "MinValue");
            slider.SetBinding(Slider.MaximumProperty, "MaxValue");
            slider.Style = (Style)FindResource("SliderFlatControlStyle");
            slider.Triggers.Add(CreateTrigger(typeof(Slider), "IsPresetSectionEnabled", "True",
                new Setter { Property = VisualElement.InputTransparentProperty, Value = false },
                new Setter { Property = VisualElement.OpacityProperty, Value = 1d }));
            slider.Triggers.Add(CreateTrigger(typeof(Slider), "IsPresetSectionEnabled", "False",
                new Setter { Property = VisualElement.InputTransparentProperty, Value = true },
                HalfOpacity()));
            slider.Triggers.Add(CreateTrigger(typeof(Slider), "IsControlEnabled", "False",
                new Setter { Property = VisualElement.InputTransparentProperty, Value = true },
                HalfOpacity()));
            sliderGrid.Children.Add(slider);
            rootLayout.Children.Add(sliderGrid);

            var bottomLine = new BoxView();
            bottomLine.SetBinding(Xamarin.Forms.View.MarginProperty, new Binding("MarginLine", source: this));
            bottomLine.Style = (Style)FindResource("BottonLine");
            rootLayout.Children.Add(bottomLine);

            this.Content = rootLayout;
        }
    }
}
#pragma warning restore 1591
