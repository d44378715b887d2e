using System.Collections;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Desktop.View.Dialogs
{
    /// <summary>
    /// Hidden diagnostics panel: run mode, log level and a description to send with the logs, then
    /// a Yes/No confirmation before they are sent. Its binding context is a
    /// DialogDiagnosticAlertViewModel; the page binds these properties to it.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AlertDiagnosticsDialog : ContentView
    {
        /// <summary>
        /// The run modes offered, as shown (see DialogDiagnosticAlertViewModel.RunModes).
        /// </summary>
        public static readonly BindableProperty RunModesItemsProperty = BindableProperty.Create(propertyName: nameof(RunModesItems),
                                                                                        declaringType: typeof(AlertDiagnosticsDialog),
                                                                                        returnType: typeof(IList),
                                                                                        defaultValue: null,
                                                                                        defaultBindingMode: BindingMode.OneWay);

        public IList RunModesItems
        {
            get => (IList)GetValue(RunModesItemsProperty);
            set => SetValue(RunModesItemsProperty, value);
        }

        /// <summary>
        /// The run mode picked; written back to the source.
        /// </summary>
        public static readonly BindableProperty SelectedRunModeProperty = BindableProperty.Create(propertyName: nameof(SelectedRunMode),
                                                                                        declaringType: typeof(AlertDiagnosticsDialog),
                                                                                        returnType: typeof(string),
                                                                                        defaultValue: null,
                                                                                        defaultBindingMode: BindingMode.TwoWay);

        public string SelectedRunMode
        {
            get => (string)GetValue(SelectedRunModeProperty);
            set => SetValue(SelectedRunModeProperty, value);
        }

        /// <summary>
        /// The log levels offered, as shown.
        /// </summary>
        public static readonly BindableProperty LogLevelsItemsProperty = BindableProperty.Create(propertyName: nameof(LogLevelsItems),
                                                                                        declaringType: typeof(AlertDiagnosticsDialog),
                                                                                        returnType: typeof(IList),
                                                                                        defaultValue: null,
                                                                                        defaultBindingMode: BindingMode.OneWay);

        public IList LogLevelsItems
        {
            get => (IList)GetValue(LogLevelsItemsProperty);
            set => SetValue(LogLevelsItemsProperty, value);
        }

        /// <summary>
        /// The log level picked; written back to the source.
        /// </summary>
        public static readonly BindableProperty SelectedLogLevelProperty = BindableProperty.Create(propertyName: nameof(SelectedLogLevel),
                                                                                        declaringType: typeof(AlertDiagnosticsDialog),
                                                                                        returnType: typeof(string),
                                                                                        defaultValue: null,
                                                                                        defaultBindingMode: BindingMode.TwoWay);

        public string SelectedLogLevel
        {
            get => (string)GetValue(SelectedLogLevelProperty);
            set => SetValue(SelectedLogLevelProperty, value);
        }

        /// <summary>
        /// What the user writes to go with the logs; written back to the source. The default is
        /// null, like the source's before anything is typed, so binding writes nothing back.
        /// </summary>
        public static readonly BindableProperty LogDescriptionProperty = BindableProperty.Create(propertyName: nameof(LogDescription),
                                                                                        declaringType: typeof(AlertDiagnosticsDialog),
                                                                                        returnType: typeof(string),
                                                                                        defaultValue: null,
                                                                                        defaultBindingMode: BindingMode.TwoWay);

        public string LogDescription
        {
            get => (string)GetValue(LogDescriptionProperty);
            set => SetValue(LogDescriptionProperty, value);
        }

        /// <summary>
        /// Characters used, e.g. "12/1024".
        /// </summary>
        public static readonly BindableProperty LogDescriptionCountProperty = BindableProperty.Create(propertyName: nameof(LogDescriptionCount),
                                                                                        declaringType: typeof(AlertDiagnosticsDialog),
                                                                                        returnType: typeof(string),
                                                                                        defaultValue: string.Empty,
                                                                                        defaultBindingMode: BindingMode.OneWay);

        public string LogDescriptionCount
        {
            get => (string)GetValue(LogDescriptionCountProperty);
            set => SetValue(LogDescriptionCountProperty, value);
        }

        /// <summary>
        /// Run by the close button; while null, the button does nothing.
        /// </summary>
        public static readonly BindableProperty CloseClickedCommandProperty = BindableProperty.Create(propertyName: nameof(CloseClickedCommand),
                                                                                        declaringType: typeof(AlertDiagnosticsDialog),
                                                                                        returnType: typeof(ICommand),
                                                                                        defaultValue: null,
                                                                                        defaultBindingMode: BindingMode.OneWay);

        public ICommand CloseClickedCommand
        {
            get => (ICommand)GetValue(CloseClickedCommandProperty);
            set => SetValue(CloseClickedCommandProperty, value);
        }

        /// <summary>
        /// Run by the send button, which asks for confirmation first.
        /// </summary>
        public static readonly BindableProperty SendLogCommandProperty = BindableProperty.Create(propertyName: nameof(SendLogCommand),
                                                                                        declaringType: typeof(AlertDiagnosticsDialog),
                                                                                        returnType: typeof(ICommand),
                                                                                        defaultValue: null,
                                                                                        defaultBindingMode: BindingMode.OneWay);

        public ICommand SendLogCommand
        {
            get => (ICommand)GetValue(SendLogCommandProperty);
            set => SetValue(SendLogCommandProperty, value);
        }

        /// <summary>
        /// True shows the confirmation in place of the settings.
        /// </summary>
        public static readonly BindableProperty IsConfirmDialogVisibleProperty = BindableProperty.Create(propertyName: nameof(IsConfirmDialogVisible),
                                                                                        declaringType: typeof(AlertDiagnosticsDialog),
                                                                                        returnType: typeof(bool),
                                                                                        defaultValue: false,
                                                                                        defaultBindingMode: BindingMode.TwoWay);

        public bool IsConfirmDialogVisible
        {
            get => (bool)GetValue(IsConfirmDialogVisibleProperty);
            set => SetValue(IsConfirmDialogVisibleProperty, value);
        }

        /// <summary>
        /// Closes the confirmation.
        /// </summary>
        public static readonly BindableProperty CloseConfirmDialogClickedCommandProperty = BindableProperty.Create(propertyName: nameof(CloseConfirmDialogClickedCommand),
                                                                                        declaringType: typeof(AlertDiagnosticsDialog),
                                                                                        returnType: typeof(ICommand),
                                                                                        defaultValue: null,
                                                                                        defaultBindingMode: BindingMode.OneWay);

        public ICommand CloseConfirmDialogClickedCommand
        {
            get => (ICommand)GetValue(CloseConfirmDialogClickedCommandProperty);
            set => SetValue(CloseConfirmDialogClickedCommandProperty, value);
        }

        /// <summary>
        /// Run by the confirmation's No button.
        /// </summary>
        public static readonly BindableProperty NoConfirmDialogClickedCommandProperty = BindableProperty.Create(propertyName: nameof(NoConfirmDialogClickedCommand),
                                                                                        declaringType: typeof(AlertDiagnosticsDialog),
                                                                                        returnType: typeof(ICommand),
                                                                                        defaultValue: null,
                                                                                        defaultBindingMode: BindingMode.OneWay);

        public ICommand NoConfirmDialogClickedCommand
        {
            get => (ICommand)GetValue(NoConfirmDialogClickedCommandProperty);
            set => SetValue(NoConfirmDialogClickedCommandProperty, value);
        }

        /// <summary>
        /// Run by the confirmation's Yes button: sends the logs.
        /// </summary>
        public static readonly BindableProperty YesConfirmDialogClickedCommandProperty = BindableProperty.Create(propertyName: nameof(YesConfirmDialogClickedCommand),
                                                                                        declaringType: typeof(AlertDiagnosticsDialog),
                                                                                        returnType: typeof(ICommand),
                                                                                        defaultValue: null,
                                                                                        defaultBindingMode: BindingMode.OneWay);

        public ICommand YesConfirmDialogClickedCommand
        {
            get => (ICommand)GetValue(YesConfirmDialogClickedCommandProperty);
            set => SetValue(YesConfirmDialogClickedCommandProperty, value);
        }

        /// <summary>
        /// The reset TX button (run mode NOTIGERED only) and what it runs.
        /// </summary>
        public static readonly BindableProperty IsResetTXVisibleProperty = BindableProperty.Create(nameof(IsResetTXVisible), typeof(bool), typeof(AlertDiagnosticsDialog), false);

        public bool IsResetTXVisible
        {
            get => (bool)GetValue(IsResetTXVisibleProperty);
            set => SetValue(IsResetTXVisibleProperty, value);
        }

        public static readonly BindableProperty ResetTXClickedCommandProperty = BindableProperty.Create(nameof(ResetTXClickedCommand), typeof(ICommand), typeof(AlertDiagnosticsDialog));

        public ICommand ResetTXClickedCommand
        {
            get => (ICommand)GetValue(ResetTXClickedCommandProperty);
            set => SetValue(ResetTXClickedCommandProperty, value);
        }

        /// <summary>
        /// Shows or hides the whole dialog.
        /// </summary>
        public static readonly BindableProperty IsAlertDialogVisibleProperty = BindableProperty.Create(propertyName: nameof(IsAlertDialogVisible),
                                                                                        declaringType: typeof(AlertDiagnosticsDialog),
                                                                                        returnType: typeof(bool),
                                                                                        propertyChanged: OnIsAlertDialogVisibleChanged,
                                                                                        defaultValue: false,
                                                                                        defaultBindingMode: BindingMode.TwoWay);

        public bool IsAlertDialogVisible
        {
            get => (bool)GetValue(IsAlertDialogVisibleProperty);
            set => SetValue(IsAlertDialogVisibleProperty, value);
        }

        static void OnIsAlertDialogVisibleChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is AlertDiagnosticsDialog control)
            {
                control.IsVisible = (bool)newValue;
            }
        }

        public AlertDiagnosticsDialog()
        {
            InitializeComponent();
        }
    }
}
