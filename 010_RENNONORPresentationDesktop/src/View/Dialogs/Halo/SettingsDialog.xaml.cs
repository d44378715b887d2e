/*
 * A Xamarin.Forms view that holds the bindable state of a settings panel. Six ICommand slots carry
 * actions that the panel's buttons can bind to. Two version strings are formatted into the named
 * labels txVersion and rxVersion by property-changed callbacks. Flags for the new-version state,
 * tooltips and visibility are stored for bindings. The visibility flag is also copied onto
 * IsVisible, but only when it is assigned through its CLR setter.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms.Xaml;
using RENNONOR.Presentation.Desktop.Localization;
using RENNONOR.Presentation.Desktop.Services.Dialog;
using RENNONOR.Presentation.Desktop.View.Controls.Images;

namespace RENNONOR.Presentation.Desktop.View.Dialogs.Halo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsDialog : Xamarin.Forms.ContentView, ICustomSettingsDialogProperties
    {
        #region Commands

        /// <summary>
        /// Each command defaults to null and flows OneWay from the source. Nothing in this class
        /// executes any of them, so a null command only matters to whatever binds to it.
        /// </summary>
        public static readonly Xamarin.Forms.BindableProperty CloseClickedCommandProperty =
            Xamarin.Forms.BindableProperty.Create(nameof(CloseClickedCommand), typeof(ICommand), typeof(SettingsDialog),
                defaultValue: default(ICommand), Xamarin.Forms.BindingMode.OneWay);

        public ICommand CloseClickedCommand
        {
            get
            {
                return (ICommand) GetValue(CloseClickedCommandProperty);
            }
            set
            {
                SetValue(CloseClickedCommandProperty, value);
            }
        }

        public static readonly Xamarin.Forms.BindableProperty RestoreButtonClickedCommandProperty =
            Xamarin.Forms.BindableProperty.Create(nameof(RestoreButtonClickedCommand), typeof(ICommand), typeof(SettingsDialog),
                defaultValue: default(ICommand), Xamarin.Forms.BindingMode.OneWay);

        public ICommand RestoreButtonClickedCommand
        {
            get
            {
                return (ICommand) GetValue(RestoreButtonClickedCommandProperty);
            }
            set
            {
                SetValue(RestoreButtonClickedCommandProperty, value);
            }
        }

        public static readonly Xamarin.Forms.BindableProperty UpdateFirmwareButtonClickedCommandProperty =
            Xamarin.Forms.BindableProperty.Create(nameof(UpdateFirmwareButtonClickedCommand), typeof(ICommand), typeof(SettingsDialog),
                defaultValue: default(ICommand), Xamarin.Forms.BindingMode.OneWay);

        public ICommand UpdateFirmwareButtonClickedCommand
        {
            get
            {
                return (ICommand) GetValue(UpdateFirmwareButtonClickedCommandProperty);
            }
            set
            {
                SetValue(UpdateFirmwareButtonClickedCommandProperty, value);
            }
        }

        public static readonly Xamarin.Forms.BindableProperty PrivacyPolicyClickedCommandProperty =
                    Xamarin.Forms.BindableProperty.Create(nameof(PrivacyPolicyClickedCommand), typeof(ICommand), typeof(SettingsDialog),
                        defaultValue: default(ICommand), Xamarin.Forms.BindingMode.OneWay);

        public ICommand PrivacyPolicyClickedCommand
        {
            get
            {
                return (ICommand) GetValue(PrivacyPolicyClickedCommandProperty);
            }
            set
            {
                SetValue(PrivacyPolicyClickedCommandProperty, value);
            }
        }

        public static readonly Xamarin.Forms.BindableProperty FAQsClickedCommandProperty =
            Xamarin.Forms.BindableProperty.Create(nameof(FAQsClickedCommand), typeof(ICommand), typeof(SettingsDialog),
                defaultValue: default(ICommand), Xamarin.Forms.BindingMode.OneWay);

        public ICommand FAQsClickedCommand
        {
            get
            {
                return (ICommand) GetValue(FAQsClickedCommandProperty);
            }
            set
            {
                SetValue(FAQsClickedCommandProperty, value);
            }
        }

        public static readonly Xamarin.Forms.BindableProperty TechSupportClickedCommandProperty =
            Xamarin.Forms.BindableProperty.Create(nameof(TechSupportClickedCommand), typeof(ICommand), typeof(SettingsDialog),
                defaultValue: default(ICommand), Xamarin.Forms.BindingMode.OneWay);

        public ICommand TechSupportClickedCommand
        {
            get
            {
                return (ICommand) GetValue(TechSupportClickedCommandProperty);
            }
            set
            {
                SetValue(TechSupportClickedCommandProperty, value);
            }
        }

        #endregion // Commands

        #region Properties

        /// <summary>
        /// The default is Localized.DefaultVersion. Xamarin.Forms does not call propertyChanged for
        /// the initial default, so the label text is only set here once a different value is
        /// assigned.
        /// </summary>
        public static readonly Xamarin.Forms.BindableProperty TxVersionProperty =
                    Xamarin.Forms.BindableProperty.Create("TxVersion", typeof(string), typeof(SettingsDialog), Localized.DefaultVersion,
                        Xamarin.Forms.BindingMode.OneWay, propertyChanged: OnEventTxNameChanged);

        private static void OnEventTxNameChanged(Xamarin.Forms.BindableObject bindable, Object oldValue, Object newValue)
        {
            var d = (SettingsDialog) bindable;
            // For newValue "2.1" the label reads the upper-cased Localized.Tx, then " v2.1". A
            // null value concatenates as empty and leaves the text ending in " v". Upper-casing
            // runs on every change under the current culture.
            d.txVersion.Text = Localized.Tx.ToUpper() + " v" + (string) newValue;
        }

        public string TxVersion
        {
            get
            {
                return (string) GetValue(TxVersionProperty);
            }
            set
            {
                SetValue(TxVersionProperty, value);
            }
        }

        /// <summary>
        /// Unlike TxVersion this is TwoWay, so a value set on the view is pushed back to a bound
        /// source. The callback still fires only on an actual change away from the default.
        /// </summary>
        public static readonly Xamarin.Forms.BindableProperty RxVersionProperty =
                    Xamarin.Forms.BindableProperty.Create("RxVersion", typeof(string), typeof(SettingsDialog), Localized.DefaultVersion,
                        Xamarin.Forms.BindingMode.TwoWay, propertyChanged: OnEventRxNameChanged);

        private static void OnEventRxNameChanged(Xamarin.Forms.BindableObject bindable, Object oldValue, Object newValue)
        {
            var d = (SettingsDialog) bindable;
            // Built the same way as the Tx label: the upper-cased Localized.Rx, then " v", then
            // the raw value.
            d.rxVersion.Text = Localized.Rx.ToUpper() + " v" + (string) newValue;
        }

        public string RxVersion
        {
            get
            {
                return (string) GetValue(RxVersionProperty);
            }
            set
            {
                SetValue(RxVersionProperty, value);
            }
        }

        /// <summary>
        /// There is no callback, so the value has an effect only through bindings that read it. It
        /// flows OneWay from the source.
        /// </summary>
        public static readonly Xamarin.Forms.BindableProperty HasNewVersionProperty =
                    Xamarin.Forms.BindableProperty.Create(nameof(HasNewVersion), typeof(bool), typeof(SettingsDialog), false,
                        Xamarin.Forms.BindingMode.OneWay);

        public bool HasNewVersion
        {
            get
            {
                return (bool) GetValue(HasNewVersionProperty);
            }
            set
            {
                SetValue(HasNewVersionProperty, value);
            }
        }

        /// <summary>
        /// TwoWay, so a toggle bound to this property writes the new state back to the source. The
        /// default is false.
        /// </summary>
        public static readonly Xamarin.Forms.BindableProperty TooltipsEnabledProperty =
                    Xamarin.Forms.BindableProperty.Create(nameof(TooltipsEnabled), typeof(bool), typeof(SettingsDialog), false,
                        Xamarin.Forms.BindingMode.TwoWay);

        public bool TooltipsEnabled
        {
            get
            {
                return (bool)GetValue(TooltipsEnabledProperty);
            }
            set
            {
                SetValue(TooltipsEnabledProperty, value);
            }
        }

        public static readonly Xamarin.Forms.BindableProperty IsSettingsDialogVisibleProperty =
                            Xamarin.Forms.BindableProperty.Create(nameof(IsSettingsDialogVisible), typeof(bool), typeof(SettingsDialog), false,
                                Xamarin.Forms.BindingMode.TwoWay);

        /// <summary>
        /// A binding writes through SetValue and bypasses this setter. In that case IsVisible is
        /// not changed here, and only code that assigns the property directly hides or shows the
        /// view.
        /// </summary>
        public bool IsSettingsDialogVisible
        {
            get
            {
                return (bool)GetValue(IsSettingsDialogVisibleProperty);
            }
            set
            {
                // IsVisible is updated before the bindable value is stored. Handlers that react to
                // the property change therefore already see the view's new visibility.
                IsVisible = value;
                SetValue(IsSettingsDialogVisibleProperty, value);
            }
        }

        #endregion // Properties

        public SettingsDialog()
        {
            // The compiled markup assigns the txVersion and rxVersion fields that the version
            // callbacks write to. No version value can change before this call, so the callbacks
            // never run before those fields exist.
            InitializeComponent();
        }
    }
}
