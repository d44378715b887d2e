/*
 * A Xamarin.Forms dialog view whose layout comes from its compiled XAML; this code-behind only
 * exposes bindable properties for a parent page or view model. Two command properties let the
 * owner supply handlers for the dialog's "try again" and easter-egg actions, and two boolean
 * properties carry visibility and a transmitter flag. Each CLR property is a thin wrapper over
 * GetValue/SetValue on its static BindableProperty.
 */
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Desktop.View.Dialogs.Halo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RecoveryModeDialog : ContentView
    {
        /// <summary>
        /// Defaults to null, so the dialog holds no command until the owner binds or assigns one;
        /// OneWay means the dialog never pushes a command back to the source.
        /// </summary>
        public static readonly BindableProperty TryAgainClickedCommandProperty =
    BindableProperty.Create(
        nameof(TryAgainClickedCommand),
        typeof(ICommand),
        typeof(RecoveryModeDialog),
        null,
        BindingMode.OneWay);
        public static readonly BindableProperty EasterEggsClickedCommandProperty =
    BindableProperty.Create(
        nameof(EasterEggsClickedCommand),
        typeof(ICommand),
        typeof(RecoveryModeDialog),
        null,
        BindingMode.OneWay);

        /// <summary>
        /// TwoWay, so a change made on the dialog side flows back to the bound source as well.
        /// </summary>
        public static readonly BindableProperty IsRecoveryModeDialogVisibleProperty =
            BindableProperty.Create(
                nameof(IsRecoveryModeDialogVisible),
                typeof(bool),
                typeof(RecoveryModeDialog),
                false,
                BindingMode.TwoWay);

        public static readonly BindableProperty IsTransmitterProperty =
            BindableProperty.Create(
                nameof(IsTransmitter),
                typeof(bool),
                typeof(RecoveryModeDialog),
                false,
                BindingMode.TwoWay);

        public RecoveryModeDialog()
        {
            // Builds the XAML-defined visual tree.
            InitializeComponent();
        }

        public ICommand TryAgainClickedCommand
        {
            get
            {
                return (ICommand)GetValue(TryAgainClickedCommandProperty);
            }
            set
            {
                SetValue(TryAgainClickedCommandProperty, value);
            }
        }
        public ICommand EasterEggsClickedCommand
        {
            get
            {
                return (ICommand)GetValue(EasterEggsClickedCommandProperty);
            }
            set
            {
                SetValue(EasterEggsClickedCommandProperty, value);
            }
        }
        public bool IsRecoveryModeDialogVisible
        {
            get
            {
                return (bool)GetValue(IsRecoveryModeDialogVisibleProperty);
            }
            set
            {
                // IsVisible is synced only when the value is assigned through this CLR property;
                // values set by a binding go through SetValue directly and skip this line.
                IsVisible = value;
                SetValue(IsRecoveryModeDialogVisibleProperty, value);
            }
        }

        /// <summary>
        /// TwoWay like the visibility flag; this file only stores the value.
        /// </summary>
        public bool IsTransmitter
        {
            get
            {
                return (bool)GetValue(IsTransmitterProperty);
            }
            set
            {
                SetValue(IsTransmitterProperty, value);
            }
        }
    }
}
