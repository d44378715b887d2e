/*
 * Xamarin.Forms control that holds the selected audio path and an equalizer click command as
 * bindable properties, which a page or view model can bind to.
 */
using System.Windows.Input;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RENNONOR.Presentation.Desktop.Converters;
using RENNONOR.Presentation.Desktop.View.Controls.Images;
using RENNONOR.Core.Products.Halo.IOMessages.DIAG;
using RENNONOR.Presentation.Desktop.Localization;

namespace RENNONOR.Presentation.Desktop.View.Controls.ButtonControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EquilizerButtonsControl : CustomStackControl
    {
        /// <summary>
        /// Defaults to the zero value of the enum until something is bound or set.
        /// </summary>
        public static readonly BindableProperty SelectedEQProperty =
            BindableProperty.Create(nameof(SelectedEQ), typeof(Constants.AUDIO_PATH), typeof(EquilizerButtonsControl), default(Constants.AUDIO_PATH));

        public Constants.AUDIO_PATH SelectedEQ
        {
            get { return (Constants.AUDIO_PATH)GetValue(SelectedEQProperty); }
            set { SetValue(SelectedEQProperty, value); }
        }

        /// <summary>
        /// No default value is given, so the command stays null until one is bound.
        /// </summary>
        public static readonly BindableProperty EQClickedCommandProperty =
            BindableProperty.Create(nameof(EQClickedCommand), typeof(ICommand), typeof(EquilizerButtonsControl));

        public ICommand EQClickedCommand
        {
            get { return (ICommand)GetValue(EQClickedCommandProperty); }
            set { SetValue(EQClickedCommandProperty, value); }
        }

        public EquilizerButtonsControl()
        {
            // Loads the compiled XAML markup for this control.
            InitializeComponent();
        }
    }
}
