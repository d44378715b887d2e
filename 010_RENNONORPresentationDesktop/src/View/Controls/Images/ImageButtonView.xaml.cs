/*
 * Code-behind for a XAML-defined, button-like view. It declares bindable properties for appearance
 * (text, text colour, font size, background colour, corner radius) and for a command with its
 * parameter. Each CLR property is a plain GetValue/SetValue wrapper with no change callback, so
 * nothing in this class reacts when a value changes, and any use of the values happens outside
 * this code. The constructor only loads the compiled markup.
 */
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Desktop.View.Controls.Images
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ImageButtonView : ContentView
    {
        #region BINDABLE PROPERTIES FOR TEXT

        /// <summary>
        /// The field is named LabelTextProperty but is registered under the name "Text", which
        /// matches the CLR property below. Bindings and styles resolve by the registered name, not
        /// the field name. The default is empty rather than null.
        /// </summary>
        public static readonly BindableProperty LabelTextProperty =
            BindableProperty.Create(propertyName: "Text", returnType: typeof(string),
                declaringType: typeof(ImageButtonView), defaultValue: "",
                defaultBindingMode: BindingMode.OneWay);

        public string Text
        {
            get => (string)GetValue(LabelTextProperty);
            set => SetValue(LabelTextProperty, value);
        }

        #endregion

        #region BINDABLE PROPERTIES FOR TEXTCOLOR

        /// <summary>
        /// Unlike the other properties here, this one defaults to TwoWay, so a binding on TextColor
        /// also pushes changes made on the view back to its source. The default colour is white.
        /// </summary>
        public static readonly BindableProperty LabelTextColorProperty =
            BindableProperty.Create(propertyName: "TextColor", returnType: typeof(Color),
                declaringType: typeof(ImageButtonView), defaultValue: Color.White,
                defaultBindingMode: BindingMode.TwoWay);

        public Color TextColor
        {
            get => (Color)GetValue(LabelTextColorProperty);
            set => SetValue(LabelTextColorProperty, value);
        }

        #endregion

        #region BINDABLE PROPERTIES FOR FONTSIZE

        /// <summary>
        /// Typed as int, so any bound value must convert to int; fractional sizes cannot be stored.
        /// The default is 12.
        /// </summary>
        public static readonly BindableProperty FontSizeProperty =
            BindableProperty.Create(propertyName: "FontSize", returnType: typeof(int),
                declaringType: typeof(ImageButtonView), defaultValue: 12,
                defaultBindingMode: BindingMode.OneWay);

        public int FontSize
        {
            get => (int)GetValue(FontSizeProperty);
            set => SetValue(FontSizeProperty, value);
        }

        #endregion

        #region BINDABLE PROPERTIES FOR BACKGROUNDCOLOR

        /// <summary>
        /// Defaults to black, so an instance without a set value reads back as black through the
        /// CLR property below.
        /// </summary>
        public static readonly BindableProperty BackgroundColorProperty =
            BindableProperty.Create(propertyName: "BackgroundColor", returnType: typeof(Color),
                declaringType: typeof(ImageButtonView), defaultValue: Color.Black,
                defaultBindingMode: BindingMode.OneWay);

        public Color BackgroundColor
        {
            get => (Color)GetValue(BackgroundColorProperty);
            set => SetValue(BackgroundColorProperty, value);
        }

        #endregion

        #region BINDABLE PROPERTIES FOR CORNERRADIUS

        /// <summary>
        /// default(int) is 0, so CornerRadius reads as 0 until it is set or bound.
        /// </summary>
        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.Create(propertyName: "CornerRadius", returnType: typeof(int),
                declaringType: typeof(ImageButtonView), defaultValue: default(int),
                defaultBindingMode: BindingMode.OneWay);

        public int CornerRadius
        {
            get => (int)GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }

        #endregion

        #region BINDABLE PROPERTIES FOR COMMAND

        /// <summary>
        /// This class only stores the command and never executes it, so pairing it with
        /// CommandParameter is left to whatever reads both values.
        /// </summary>
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(propertyName: "Command", returnType: typeof(ICommand),
                declaringType: typeof(ImageButtonView), defaultValue: default(ICommand),
                defaultBindingMode: BindingMode.OneWay);

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        #endregion

        #region BINDABLE PROPERTIES FOR COMMAND PARAMETERS

        /// <summary>
        /// Typed as object with a null default, so any value, including none, can be bound as the
        /// parameter.
        /// </summary>
        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(propertyName: "CommandParameter", returnType: typeof(object),
                declaringType: typeof(ImageButtonView), defaultValue: default(object),
                defaultBindingMode: BindingMode.OneWay);

        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        #endregion

        /// <summary>
        /// InitializeComponent builds the children declared in the XAML. With XamlCompilation set
        /// to Compile, that markup is compiled at build time rather than parsed at run time.
        /// </summary>
        public ImageButtonView()
        {
            InitializeComponent();
        }
    }
}
