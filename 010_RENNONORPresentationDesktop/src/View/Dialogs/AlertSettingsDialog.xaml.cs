/*
 * Exposes the settings dialog's button commands, unit choice, firmware version text, tooltip flag
 * and head-measurement values as bindable properties. A parent page or view model can then bind to
 * them from XAML. Each property stores its value through GetValue/SetValue on its matching
 * BindableProperty, so data bindings and change notification see every write.
 */
using System.Windows.Input;
using RENNONOR.Presentation.Desktop.ViewModel.HomeViewModel.Atlas;
using Xamarin.Forms;

namespace RENNONOR.Presentation.Desktop.View.Dialogs
{
    public partial class AlertSettingsDialog : ContentView
    {
        /// <summary>
        /// InitializeComponent builds this view's element tree from the paired XAML markup; without
        /// it the dialog shows nothing.
        /// </summary>
        public AlertSettingsDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The command properties let the owner decide what each button does, such as close, choose
        /// cm or inch, restore, or update firmware.
        /// </summary>
        public ICommand CloseClickedCommand
        {
            get => (ICommand)GetValue(CloseClickedCommandProperty);
            set => SetValue(CloseClickedCommandProperty, value);
        }

        public ICommand CmButtonClickedCommand
        {
            get => (ICommand)GetValue(CmButtonClickedCommandProperty);
            set => SetValue(CmButtonClickedCommandProperty, value);
        }

        public ICommand InchButtonClickedCommand
        {
            get => (ICommand)GetValue(InchButtonClickedCommandProperty);
            set => SetValue(InchButtonClickedCommandProperty, value);
        }

        public ICommand RestoreButtonClickedCommand
        {
            get => (ICommand)GetValue(RestoreButtonClickedCommandProperty);
            set => SetValue(RestoreButtonClickedCommandProperty, value);
        }

        public ICommand UpdateFirmwareButtonClickedCommand
        {
            get => (ICommand)GetValue(UpdateFirmwareButtonClickedCommandProperty);
            set => SetValue(UpdateFirmwareButtonClickedCommandProperty, value);
        }

        /// <summary>
        /// The cast unboxes the stored object, so the bound value must really be a MetricType or
        /// the getter throws InvalidCastException.
        /// </summary>
        public MetricType MetricTypeButton
        {
            get => (MetricType)GetValue(MetricTypeButtonProperty);
            set => SetValue(MetricTypeButtonProperty, value);
        }

        /// <summary>
        /// The version fields are plain strings, so any formatting must be done before they are
        /// bound.
        /// </summary>
        public string CurrentVersion
        {
            get => (string)GetValue(CurrentVersionProperty);
            set => SetValue(CurrentVersionProperty, value);
        }

        public string NewVersion
        {
            get => (string)GetValue(NewVersionProperty);
            set => SetValue(NewVersionProperty, value);
        }

        public string VersionDetails
        {
            get => (string)GetValue(VersionDetailsProperty);
            set => SetValue(VersionDetailsProperty, value);
        }

        /// <summary>
        /// Unboxing to bool likewise requires a boxed bool.
        /// </summary>
        public bool HasNewVersion
        {
            get => (bool)GetValue(HasNewVersionProperty);
            set => SetValue(HasNewVersionProperty, value);
        }

        public bool ToolTipsEnabled
        {
            get => (bool)GetValue(ToolTipsEnabledProperty);
            set => SetValue(ToolTipsEnabledProperty, value);
        }

        /// <summary>
        /// The head measurements are strings, unlike the float bounds below, so the bound text is
        /// not checked against those bounds here.
        /// </summary>
        public string HeadCircumference
        {
            get => (string)GetValue(HeadCircumferenceProperty);
            set => SetValue(HeadCircumferenceProperty, value);
        }

        public string HeadInterAuralArc
        {
            get => (string)GetValue(HeadInterAuralArcProperty);
            set => SetValue(HeadInterAuralArcProperty, value);
        }

        public string NewVersionText
        {
            get => (string)GetValue(NewVersionTextProperty);
            set => SetValue(NewVersionTextProperty, value);
        }

        /// <summary>
        /// Unboxing needs an exact float, so a boxed double such as 60.0 would throw
        /// InvalidCastException.
        /// </summary>
        public float HeadCircumferenceMax
        {
            get => (float)GetValue(HeadCircumferenceMaxProperty);
            set => SetValue(HeadCircumferenceMaxProperty, value);
        }

        public float HeadCircumferenceMin
        {
            get => (float)GetValue(HeadCircumferenceMinProperty);
            set => SetValue(HeadCircumferenceMinProperty, value);
        }
    }
}
