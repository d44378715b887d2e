/*
 * A Xamarin.Forms view for the Bluetooth equalizer presets that exposes bindable mode flags, a
 * preset list and commands for a parent page or view model to bind. Two flags choose between basic
 * and advanced modes, and together with the preset-limit flag they decide whether the
 * create-preset button or the limit label is shown. The change callbacks write that visibility
 * directly onto the named child controls. A lazily built command lets only one preset be in edit
 * mode at a time.
 */
using System.Linq;
using System.Windows.Input;
using RENNONOR.Core.Localization;
using RENNONOR.Core.Products;
using static RENNONOR.Core.ViewModel.HaloViewModel.Types;
using RENNONOR.Presentation.Mobile.Localization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Mobile.TB.View.Halo.Controls.EqualizerPrests
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BluetoothEqualizerPresetsControl : ContentView
    {
        #region Properties

        /// <summary>
        /// Basic mode defaults to true and binds two-way, so a bound source stays in step with the
        /// flag. The callback does not run for the default value, so the starting visibility of the
        /// child controls is whatever they hold until a flag actually changes.
        /// </summary>
        public static readonly BindableProperty IsBasicButtonClickedProperty =
            BindableProperty.Create(nameof(IsBasicButtonClicked), typeof(bool), typeof(BluetoothEqualizerPresetsControl), true, BindingMode.TwoWay, propertyChanged: OnIsBasicButtonClickedChanged);
        public bool IsBasicButtonClicked
        {
            get { return (bool)GetValue(IsBasicButtonClickedProperty); }
            set { SetValue(IsBasicButtonClickedProperty, value); }
        }
        /// <summary>
        /// Reacts only when basic mode turns on, hiding both the create button and the limit label.
        /// Turning it off changes nothing here; visibility is then set by the advanced-mode
        /// callback.
        /// </summary>
        private static void OnIsBasicButtonClickedChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var customControl = (BluetoothEqualizerPresetsControl)bindable;
            if ((bool)newValue)
            {
                customControl.btnCreatePreset.IsVisible = false;
                customControl.lblLimitPreset.IsVisible = false;
            }
        }

        /// <summary>
        /// Advanced mode defaults to false and binds two-way, like the basic-mode flag.
        /// </summary>
        public static readonly BindableProperty IsAdvanceButtonClickedProperty =
            BindableProperty.Create(nameof(IsAdvanceButtonClicked), typeof(bool), typeof(BluetoothEqualizerPresetsControl), false, BindingMode.TwoWay, propertyChanged: OnIsAdvanceButtonClickedChanged);
        public bool IsAdvanceButtonClicked
        {
            get { return (bool)GetValue(IsAdvanceButtonClickedProperty); }
            set { SetValue(IsAdvanceButtonClickedProperty, value); }
        }
        /// <summary>
        /// Reacts only when advanced mode turns on; turning it off leaves the current visibility in
        /// place.
        /// </summary>
        private static void OnIsAdvanceButtonClickedChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var customControl = (BluetoothEqualizerPresetsControl)bindable;
            if ((bool)newValue)
            {
                // Exactly one of the two controls is shown, chosen by the current limit flag. With
                // the limit reached, the button hides and the label shows.
                customControl.btnCreatePreset.IsVisible = !customControl.IsPresetLimitReached;
                customControl.lblLimitPreset.IsVisible = customControl.IsPresetLimitReached;
            }
        }

        public static readonly BindableProperty AdvanceButtonClickedCommandProperty =
            BindableProperty.Create(nameof(AdvanceButtonClickedCommand), typeof(ICommand), typeof(BluetoothEqualizerPresetsControl), null, BindingMode.OneWay);
        public ICommand AdvanceButtonClickedCommand
        {
            get { return (ICommand)GetValue(AdvanceButtonClickedCommandProperty); }
            set { SetValue(AdvanceButtonClickedCommandProperty, value); }
        }

        public static readonly BindableProperty BasicButtonClickedCommandProperty =
            BindableProperty.Create(nameof(BasicButtonClickedCommand), typeof(ICommand), typeof(BluetoothEqualizerPresetsControl), null, BindingMode.OneWay);
        public ICommand BasicButtonClickedCommand
        {
            get { return (ICommand)GetValue(BasicButtonClickedCommandProperty); }
            set { SetValue(BasicButtonClickedCommandProperty, value); }
        }

        /// <summary>
        /// Two-way edit-mode state lives on each item, and PresetEditModeCommand changes it in
        /// place on these items.
        /// </summary>
        public static readonly BindableProperty PresetModeListProperty =
          BindableProperty.Create(nameof(PresetModeList), typeof(System.Collections.ObjectModel.ObservableCollection<Option<BLUETOOTH_OPTION_PRESET>>), typeof(BluetoothEqualizerPresetsControl), null, BindingMode.OneWay);
        public System.Collections.ObjectModel.ObservableCollection<Option<BLUETOOTH_OPTION_PRESET>> PresetModeList
        {
            get { return (System.Collections.ObjectModel.ObservableCollection<Option<BLUETOOTH_OPTION_PRESET>>)GetValue(PresetModeListProperty); }
            set { SetValue(PresetModeListProperty, value); }
        }

        public static readonly BindableProperty PresetClickedCommandProperty =
            BindableProperty.Create(nameof(PresetClickedCommand), typeof(ICommand), typeof(BluetoothEqualizerPresetsControl), null, BindingMode.OneWay);
        public ICommand PresetClickedCommand
        {
            get { return (ICommand)GetValue(PresetClickedCommandProperty); }
            set { SetValue(PresetClickedCommandProperty, value); }
        }

        public static readonly BindableProperty PresetEditedClickedCommandProperty =
            BindableProperty.Create(nameof(PresetEditedClickedCommand), typeof(ICommand), typeof(BluetoothEqualizerPresetsControl), null, BindingMode.OneWay);
        public ICommand PresetEditedClickedCommand
        {
            get { return (ICommand)GetValue(PresetEditedClickedCommandProperty); }
            set { SetValue(PresetEditedClickedCommandProperty, value); }
        }

        public static readonly BindableProperty PresetDeletedClickedCommandProperty =
           BindableProperty.Create(nameof(PresetDeletedClickedCommand), typeof(ICommand), typeof(BluetoothEqualizerPresetsControl), null, BindingMode.OneWay);
        public ICommand PresetDeletedClickedCommand
        {
            get { return (ICommand)GetValue(PresetDeletedClickedCommandProperty); }
            set { SetValue(PresetDeletedClickedCommandProperty, value); }
        }

        public static readonly BindableProperty CreatePresetClickedCommandProperty =
            BindableProperty.Create(nameof(CreatePresetClickedCommand), typeof(ICommand), typeof(BluetoothEqualizerPresetsControl), null, BindingMode.OneWay);
        public ICommand CreatePresetClickedCommand
        {
            get { return (ICommand)GetValue(CreatePresetClickedCommandProperty); }
            set { SetValue(CreatePresetClickedCommandProperty, value); }
        }

        public static readonly BindableProperty IsInstuctionLongPressVisibleProperty =
            BindableProperty.Create(nameof(IsInstuctionLongPressVisible), typeof(bool), typeof(BluetoothEqualizerPresetsControl), false, BindingMode.OneWay);
        public bool IsInstuctionLongPressVisible
        {
            get { return (bool)GetValue(IsInstuctionLongPressVisibleProperty); }
            set { SetValue(IsInstuctionLongPressVisibleProperty, value); }
        }

        /// <summary>
        /// Rechecks visibility whenever the limit changes, so a preset added or removed while the
        /// advanced view is open updates the button and label at once.
        /// </summary>
        public static readonly BindableProperty IsPresetLimitReachedProperty =
            BindableProperty.Create(nameof(IsPresetLimitReached), typeof(bool), typeof(BluetoothEqualizerPresetsControl), false, BindingMode.OneWay, propertyChanged: OnIsPresetLimitReachedChanged);
        public bool IsPresetLimitReached
        {
            get { return (bool)GetValue(IsPresetLimitReachedProperty); }
            set { SetValue(IsPresetLimitReachedProperty, value); }
        }
        private static void OnIsPresetLimitReachedChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var customControl = (BluetoothEqualizerPresetsControl)bindable;
            // Basic mode is checked first, so if both flags are true, basic wins and both controls
            // stay hidden. If neither flag is true, nothing is changed.
            if (customControl.IsBasicButtonClicked)
            {
                customControl.btnCreatePreset.IsVisible = false;
                customControl.lblLimitPreset.IsVisible = false;
            }
            else if (customControl.IsAdvanceButtonClicked)
            {
                // The incoming value is used rather than the property, so the result matches the
                // change being reported. Example: in advanced mode, when the limit goes from false
                // to true, the button hides and the label shows.
                var isLimitReached = (bool)newValue;
                customControl.btnCreatePreset.IsVisible = !isLimitReached;
                customControl.lblLimitPreset.IsVisible = isLimitReached;
            }
        }

        /// <summary>
        /// Backing field for the lazily created command; the same instance is returned on every
        /// later read.
        /// </summary>
        ICommand _presetEditModeCommand;
        /// <summary>
        /// The command takes the preset it acts on as its parameter, and that item's IsInEditMode
        /// is toggled.
        /// </summary>
        public ICommand PresetEditModeCommand => _presetEditModeCommand ?? (_presetEditModeCommand = new Command<Option<BLUETOOTH_OPTION_PRESET>>((Option<BLUETOOTH_OPTION_PRESET> args) =>
        {
            // Tapping a preset that is already in edit mode only takes it out of edit mode; no
            // other item is touched.
            if (args.IsInEditMode)
                args.IsInEditMode = false;
            else
            {
                // All is used here only to loop over the list. The lambda always returns true, so
                // the loop never stops early and every item, including the tapped one, is cleared.
                PresetModeList.All(item =>
                {
                    item.IsInEditMode = false;
                    return true;
                });

                // Set after the clearing loop; the reverse order would clear this flag again. At
                // most one preset ends up in edit mode.
                args.IsInEditMode = true;
            }
            return;
        }));

        #endregion

        /// <summary>
        /// InitializeComponent builds the XAML tree and assigns btnCreatePreset and lblLimitPreset,
        /// which the property-changed callbacks use.
        /// </summary>
        public BluetoothEqualizerPresetsControl()
        {
            InitializeComponent();
        }
    }
}
