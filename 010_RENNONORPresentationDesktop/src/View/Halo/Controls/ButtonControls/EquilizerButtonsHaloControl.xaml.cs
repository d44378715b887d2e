/*
 * Equalizer button control that inherits CustomStackControl and exposes two bindable properties,
 * the selected audio path and a click command, which bindings and XAML can set; its layout comes
 * from the compiled XAML markup.
 */
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RENNONOR.Core.Products.Halo.IOMessages.DIAG;
using RENNONOR.Presentation.Desktop.Localization;
using static RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;

namespace RENNONOR.Presentation.Desktop.View.Halo.Controls.ButtonControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EquilizerButtonsControl : RENNONOR.Presentation.Desktop.View.Controls.CustomStackControl
    {
        /// <summary>
        /// With no explicit value, the selection is the enum's zero value. One-way binding passes
        /// changes only from source to control, and no change callback runs.
        /// </summary>
        public static readonly BindableProperty SelectedEQProperty =
           BindableProperty.Create(
               "SelectedEQ",
               typeof(Core.Products.Halo.IOMessages.DIAG.Constants.AUDIO_PATH),
               typeof(EquilizerButtonsControl),
               defaultValue: default(AUDIO_PATH),
               propertyChanged: null,
               defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// Goes through the bindable store, so bound and directly set values stay in one place.
        /// </summary>
        public AUDIO_PATH SelectedEQ
        {
            get => (AUDIO_PATH)GetValue(SelectedEQProperty);
            set => SetValue(SelectedEQProperty, value);
        }

        /// <summary>
        /// No default is given, so the command stays null until something sets it.
        /// </summary>
        public static readonly BindableProperty EQClickedCommandProperty =
    BindableProperty.Create(
        "EQClickedCommand",
        typeof(ICommand),
        typeof(EquilizerButtonsControl),
        defaultBindingMode: BindingMode.OneWay);

        public ICommand EQClickedCommand
        {
            get => (ICommand)GetValue(EQClickedCommandProperty);
            set => SetValue(EQClickedCommandProperty, value);
        }

        /// <summary>
        /// Loads the compiled XAML that builds this control's children.
        /// </summary>
        public EquilizerButtonsControl()
        {
            InitializeComponent();
        }
    }
}
