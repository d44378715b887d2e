/*
 * Shows and locks the game equalizer preset area of the page according to which tab is active
 * (basic or advanced), whether the transmitter is disconnected and whether the preset limit has
 * been reached. Changes to the TransmitterMode, IsBasicButtonClicked, IsAdvanceButtonClicked and
 * IsPresetLimitReached properties run static callbacks, which route through PresetsManager into
 * one of three helpers that set visibility, opacity and InputTransparent on elements named in the
 * XAML. The other bindable properties only carry values and commands between the page and the
 * XAML. PresetEditModeCommand lets one preset at a time enter edit mode through this command.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using static RENNONOR.Core.ViewModel.HaloViewModel.Types;
using RENNONOR.Core.Products;

using RENNONOR.Presentation.Mobile.Localization;
using RENNONOR.Presentation.Mobile.TB.ViewModel;

namespace RENNONOR.Presentation.Mobile.TB.View.Halo.Controls.EqualizerPrests
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GameEqualizerPresetsControl : ContentView
    {
        /// <summary>
        /// Cache for PresetEditModeCommand, so every read of that property returns the same Command
        /// instance.
        /// </summary>
        ICommand _presetEditModeCommand;

        #region Bindable Properties
        /// <summary>
        /// The default is UNKNOWN, and PresetsManager treats every value except DISCONNECT as
        /// connected. A change re-runs the layout logic with the current tab flag.
        /// </summary>
        public DUAL_MODE TransmitterMode
        {
            get => (DUAL_MODE)GetValue(TransmitterModeProperty);
            set => SetValue(TransmitterModeProperty, value);
        }
        public static readonly BindableProperty TransmitterModeProperty =
                BindableProperty.Create(nameof(TransmitterMode), typeof(DUAL_MODE), typeof(GameEqualizerPresetsControl), DUAL_MODE.UNKNOWN, BindingMode.OneWay, null, OnTransmitterModeChanged);


        /// <summary>
        /// The default is true, so the control starts on the basic tab. Xamarin.Forms runs the
        /// change callback only when the value actually differs, so setting true while it is
        /// already true does not re-apply the basic layout.
        /// </summary>
        public bool IsBasicButtonClicked
        {
            get => (bool)GetValue(IsBasicButtonClickedProperty);
            set => SetValue(IsBasicButtonClickedProperty, value);
        }
        public static readonly BindableProperty IsBasicButtonClickedProperty =
                BindableProperty.Create(nameof(IsBasicButtonClicked), typeof(bool), typeof(GameEqualizerPresetsControl), true, BindingMode.OneWay, null, OnIsBasicButtonClickedChanged);


        /// <summary>
        /// This flag is kept separately from IsBasicButtonClicked, and nothing here forces the two
        /// to be opposites. OnIsPresetLimitReachedChanged checks the basic flag first, so the basic
        /// layout wins whenever both are true.
        /// </summary>
        public bool IsAdvanceButtonClicked
        {
            get => (bool)GetValue(IsAdvanceButtonClickedProperty);
            set => SetValue(IsAdvanceButtonClickedProperty, value);
        }
        public static readonly BindableProperty IsAdvanceButtonClickedProperty =
                BindableProperty.Create(nameof(IsAdvanceButtonClicked), typeof(bool), typeof(GameEqualizerPresetsControl), false, BindingMode.OneWay, null, OnIsAdvanceButtonClickedChanged);


        /// <summary>
        /// The command properties from here on are handed in by the binding context. No code in
        /// this class invokes them.
        /// </summary>
        public ICommand AdvanceButtonClickedCommand
        {
            get => (ICommand)GetValue(AdvanceButtonClickedCommandProperty);
            set => SetValue(AdvanceButtonClickedCommandProperty, value);
        }
        public static readonly BindableProperty AdvanceButtonClickedCommandProperty =
                BindableProperty.Create(nameof(AdvanceButtonClickedCommand), typeof(ICommand), typeof(GameEqualizerPresetsControl), null, BindingMode.OneWay);


        public ICommand BasicButtonClickedCommand
        {
            get => (ICommand)GetValue(BasicButtonClickedCommandProperty);
            set => SetValue(BasicButtonClickedCommandProperty, value);
        }
        public static readonly BindableProperty BasicButtonClickedCommandProperty =
                BindableProperty.Create(nameof(BasicButtonClickedCommand), typeof(ICommand), typeof(GameEqualizerPresetsControl), null, BindingMode.OneWay);


        /// <summary>
        /// These are the preset items that PresetEditModeCommand walks to clear edit mode. It must
        /// be non-null before that command runs on an item that is not already in edit mode.
        /// </summary>
        public ObservableCollection<Option<GAME_OPTION_PRESET>> PresetModeList
        {
            get => (ObservableCollection<Option<GAME_OPTION_PRESET>>)GetValue(PresetModeListProperty);
            set => SetValue(PresetModeListProperty, value);
        }
        public static readonly BindableProperty PresetModeListProperty =
                BindableProperty.Create(nameof(PresetModeList), typeof(ObservableCollection<Option<GAME_OPTION_PRESET>>), typeof(GameEqualizerPresetsControl), null, BindingMode.TwoWay);


        public ICommand PresetClickedCommand
        {
            get => (ICommand)GetValue(PresetClickedCommandProperty);
            set => SetValue(PresetClickedCommandProperty, value);
        }
        public static readonly BindableProperty PresetClickedCommandProperty =
                BindableProperty.Create(nameof(PresetClickedCommand), typeof(ICommand), typeof(GameEqualizerPresetsControl), null, BindingMode.OneWay);


        public ICommand PresetEditedClickedCommand
        {
            get => (ICommand)GetValue(PresetEditedClickedCommandProperty);
            set => SetValue(PresetEditedClickedCommandProperty, value);
        }
        public static readonly BindableProperty PresetEditedClickedCommandProperty =
                BindableProperty.Create(nameof(PresetEditedClickedCommand), typeof(ICommand), typeof(GameEqualizerPresetsControl), null, BindingMode.OneWay);


        public ICommand PresetDeletedClickedCommand
        {
            get => (ICommand)GetValue(PresetDeletedClickedCommandProperty);
            set => SetValue(PresetDeletedClickedCommandProperty, value);
        }
        public static readonly BindableProperty PresetDeletedClickedCommandProperty =
                BindableProperty.Create(nameof(PresetDeletedClickedCommand), typeof(ICommand), typeof(GameEqualizerPresetsControl), null, BindingMode.OneWay);


        public ICommand CreatePresetClickedCommand
        {
            get => (ICommand)GetValue(CreatePresetClickedCommandProperty);
            set => SetValue(CreatePresetClickedCommandProperty, value);
        }
        public static readonly BindableProperty CreatePresetClickedCommandProperty =
                BindableProperty.Create(nameof(CreatePresetClickedCommand), typeof(ICommand), typeof(GameEqualizerPresetsControl), null, BindingMode.OneWay);


        /// <summary>
        /// This value, the bass value and the dialog value each have a paired command property but
        /// no change callback, so setting them does not touch the layout logic below.
        /// </summary>
        public double TrebleBoostValue
        {
            get => (double)GetValue(TrebleBoostValueProperty);
            set => SetValue(TrebleBoostValueProperty, value);
        }
        public static readonly BindableProperty TrebleBoostValueProperty =
            BindableProperty.Create(nameof(TrebleBoostValue), typeof(double), typeof(GameEqualizerPresetsControl), 0.0, BindingMode.OneWay);

        public ICommand OnTrebleBoostValueChanged
        {
            get => (ICommand)GetValue(OnTrebleBoostValueChangedProperty);
            set => SetValue(OnTrebleBoostValueChangedProperty, value);
        }
        public static readonly BindableProperty OnTrebleBoostValueChangedProperty =
                BindableProperty.Create(nameof(OnTrebleBoostValueChanged), typeof(ICommand), typeof(GameEqualizerPresetsControl), null, BindingMode.OneWay);


        public double BassBoostValue
        {
            get => (double)GetValue(BassBoostValueProperty);
            set => SetValue(BassBoostValueProperty, value);
        }
        public static readonly BindableProperty BassBoostValueProperty =
            BindableProperty.Create(nameof(BassBoostValue), typeof(double), typeof(GameEqualizerPresetsControl), 0.0, BindingMode.OneWay);

        public ICommand OnBassBoostValueChanged
        {
            get => (ICommand)GetValue(OnBassBoostValueChangedProperty);
            set => SetValue(OnBassBoostValueChangedProperty, value);
        }
        public static readonly BindableProperty OnBassBoostValueChangedProperty =
                BindableProperty.Create(nameof(OnBassBoostValueChanged), typeof(ICommand), typeof(GameEqualizerPresetsControl), null, BindingMode.OneWay);


        public double InGameDialogBoostValue
        {
            get => (double)GetValue(InGameDialogBoostValueProperty);
            set => SetValue(InGameDialogBoostValueProperty, value);
        }
        public static readonly BindableProperty InGameDialogBoostValueProperty =
            BindableProperty.Create(nameof(InGameDialogBoostValue), typeof(double), typeof(GameEqualizerPresetsControl), 0.0, BindingMode.OneWay);

        public ICommand OnInGameDialogSliderChanged
        {
            get => (ICommand)GetValue(OnInGameDialogSliderChangedProperty);
            set => SetValue(OnInGameDialogSliderChangedProperty, value);
        }
        public static readonly BindableProperty OnInGameDialogSliderChangedProperty =
                BindableProperty.Create(nameof(OnInGameDialogSliderChanged), typeof(ICommand), typeof(GameEqualizerPresetsControl), null, BindingMode.OneWay);


        public bool IsSlidersEnabled
        {
            get => (bool)GetValue(IsSlidersEnabledProperty);
            set => SetValue(IsSlidersEnabledProperty, value);
        }
        public static readonly BindableProperty IsSlidersEnabledProperty =
                BindableProperty.Create(nameof(IsSlidersEnabled), typeof(bool), typeof(GameEqualizerPresetsControl), false, BindingMode.TwoWay);


        public bool IsInstuctionLongPressVisible
        {
            get => (bool)GetValue(IsInstuctionLongPressVisibleProperty);
            set => SetValue(IsInstuctionLongPressVisibleProperty, value);
        }
        public static readonly BindableProperty IsInstuctionLongPressVisibleProperty =
           BindableProperty.Create(nameof(IsInstuctionLongPressVisible), typeof(bool), typeof(GameEqualizerPresetsControl), false, BindingMode.TwoWay);


        /// <summary>
        /// A change only affects the create button and the limit label, and only while one of the
        /// tab flags is set. OnIsAdvanceButtonClickedChanged also reads the current value when the
        /// advanced tab opens, so the two stay consistent whichever is set first.
        /// </summary>
        public bool IsPresetLimitReached
        {
            get => (bool)GetValue(IsPresetLimitReachedProperty);
            set => SetValue(IsPresetLimitReachedProperty, value);
        }
        public static readonly BindableProperty IsPresetLimitReachedProperty =
            BindableProperty.Create(nameof(IsPresetLimitReached), typeof(bool), typeof(GameEqualizerPresetsControl), false, BindingMode.TwoWay, null, OnIsPresetLimitReachedChanged);

        #endregion

        #region Ctor
        public GameEqualizerPresetsControl()
        {
            // This creates the named elements (lbltxDisconnected, btnCreatePreset, stPresetList
            // and others) that the static callbacks write to. Default property values do not fire
            // callbacks, so nothing touches those elements earlier.
            InitializeComponent();
        }
        #endregion

        #region Events

        /// <summary>
        /// This is the single branch point for layout. The basic tab ignores the mode entirely. The
        /// advanced tab shows the disconnected label and dims the list only for DISCONNECT.
        /// </summary>
        internal static void PresetsManager(GameEqualizerPresetsControl view, DUAL_MODE mode, bool isBasic)
        {
            if (isBasic)
            {
                BasicPresetControl(view);
            }
            else
            {
                // For example, mode DISCONNECT on the advanced tab makes the label visible and the
                // controls dimmed to 0.4 and untouchable. Mode UNKNOWN hides the label and
                // restores them to 1.0.
                view.lbltxDisconnected.IsVisible = mode == DUAL_MODE.DISCONNECT;
                if (mode == DUAL_MODE.DISCONNECT)
                {
                    AdvancePresetDisable(view);
                }
                else
                {
                    AdvancePresetEnable(view);
                }
            }
        }

        /// <summary>
        /// Hides the advanced-only items and undoes any dimming left on the list and the select
        /// label by an earlier disconnected advanced state. lblLongPressEdit and the create
        /// button's InputTransparent are left as they were.
        /// </summary>
        internal static void BasicPresetControl(GameEqualizerPresetsControl view)
        {
            view.lbltxDisconnected.IsVisible = false;
            view.btnCreatePreset.IsVisible = false;
            view.lblLimitPreset.IsVisible = false;
            view.stPresetList.Opacity = 1.0;
            view.stPresetList.InputTransparent = false;
            view.lblSelectCustomPreset.Opacity = 1.0;
        }

        /// <summary>
        /// Dims to 0.4 and blocks taps on the list and the create button together, so a
        /// disconnected transmitter cannot receive preset changes from this area.
        /// </summary>
        internal static void AdvancePresetDisable(GameEqualizerPresetsControl view)
        {
            view.lblSelectCustomPreset.Opacity = 0.4;
            view.lblLongPressEdit.Opacity = 0.4;
            view.btnCreatePreset.InputTransparent = true;
            view.btnCreatePreset.Opacity = 0.4;
            view.stPresetList.InputTransparent = true;
            view.stPresetList.Opacity = 0.4;
        }

        /// <summary>
        /// The exact inverse of AdvancePresetDisable: the same six settings are restored to full
        /// opacity and input enabled.
        /// </summary>
        internal static void AdvancePresetEnable(GameEqualizerPresetsControl view)
        {
            view.lblSelectCustomPreset.Opacity = 1.0;
            view.lblLongPressEdit.Opacity = 1.0;
            view.btnCreatePreset.InputTransparent = false;
            view.btnCreatePreset.Opacity = 1.0;
            view.stPresetList.InputTransparent = false;
            view.stPresetList.Opacity = 1.0;
        }

        /// <summary>
        /// The new mode is taken from newValue rather than the property, and the tab decision is
        /// read from the current IsBasicButtonClicked value.
        /// </summary>
        private static void OnTransmitterModeChanged(BindableObject bindable, object oldValue, object newValue)
        {
            GameEqualizerPresetsControl gameEqualizerPresetsView = (GameEqualizerPresetsControl)bindable;
            var newValueParsed = (DUAL_MODE)newValue;

            PresetsManager(gameEqualizerPresetsView, newValueParsed, gameEqualizerPresetsView.IsBasicButtonClicked);
        }

        /// <summary>
        /// Only a change to true re-applies the layout. Turning the basic flag off does nothing
        /// here and relies on IsAdvanceButtonClicked becoming true.
        /// </summary>
        private static void OnIsBasicButtonClickedChanged(BindableObject bindable, object oldValue, object newValue)
        {
            GameEqualizerPresetsControl gameEqualizerPresetsView = (GameEqualizerPresetsControl)bindable;
            var newValueParsed = (bool)newValue;
            if (newValueParsed)
            {
                PresetsManager(gameEqualizerPresetsView, gameEqualizerPresetsView.TransmitterMode, newValueParsed);
            }
        }

        /// <summary>
        /// Reacts only when the advanced tab is switched on. It restores the create button or limit
        /// label that BasicPresetControl hid, then runs the advanced layout.
        /// </summary>
        private static void OnIsAdvanceButtonClickedChanged(BindableObject bindable, object oldValue, object newValue)
        {
            GameEqualizerPresetsControl gameEqualizerPresetsView = (GameEqualizerPresetsControl)bindable;
            var newValueParsed = (bool)newValue;
            if (newValueParsed)
            {
                // The button and label are mutually exclusive. With the limit reached the button
                // is hidden and the label is shown, and with the limit not reached it is the
                // reverse.
                gameEqualizerPresetsView.btnCreatePreset.IsVisible = !gameEqualizerPresetsView.IsPresetLimitReached;
                gameEqualizerPresetsView.lblLimitPreset.IsVisible = gameEqualizerPresetsView.IsPresetLimitReached;
                // Inside this branch !newValueParsed is always false, so PresetsManager always
                // takes the advanced path and applies the disconnect check.
                PresetsManager(gameEqualizerPresetsView, gameEqualizerPresetsView.TransmitterMode, !newValueParsed);
            }
        }

        /// <summary>
        /// Keeps the create button and the limit label in step with the limit flag on whichever tab
        /// is active.
        /// </summary>
        private static void OnIsPresetLimitReachedChanged(BindableObject bindable, object oldValue, object newValue)
        {
            GameEqualizerPresetsControl gameEqualizerPresetsView = (GameEqualizerPresetsControl)bindable;

            // On the basic tab neither item may appear, so both are hidden and the advanced branch
            // is skipped, even if IsAdvanceButtonClicked is also true.
            if(gameEqualizerPresetsView.IsBasicButtonClicked)
            {
                gameEqualizerPresetsView.btnCreatePreset.IsVisible = false;
                gameEqualizerPresetsView.lblLimitPreset.IsVisible = false;
                return;
            }

            // If neither tab flag is set, nothing changes here, and the next switch to the
            // advanced tab picks up the current limit value.
            if (gameEqualizerPresetsView.IsAdvanceButtonClicked)
            {
                var newValueParsed = (bool)newValue;
                gameEqualizerPresetsView.btnCreatePreset.IsVisible = !newValueParsed;
                gameEqualizerPresetsView.lblLimitPreset.IsVisible = newValueParsed;
            }
        }

        /// <summary>
        /// Built on first read and reused afterwards. A null argument would throw at the
        /// IsInEditMode check.
        /// </summary>
        public ICommand PresetEditModeCommand => _presetEditModeCommand ?? (_presetEditModeCommand =
        new Command<Option<GAME_OPTION_PRESET>>((Option<GAME_OPTION_PRESET> args) =>
        {
            // Tapping the preset that is already in edit mode just takes it out of edit mode and
            // leaves the others untouched.
            if (args.IsInEditMode)
            {
                args.IsInEditMode = false;
                return;
            }

            // All is used only to visit each item; the lambda returns true so the walk never stops
            // early. After it runs, no item is in edit mode, which keeps at most one item in edit
            // mode after each run of this command.
            PresetModeList.All(item =>
            {
                item.IsInEditMode = false;
                return true;
            });
            // Set after the clearing pass so the selected item is not reset by the loop, since it
            // is also part of PresetModeList.
            args.IsInEditMode = true;
        }));
        #endregion
    }
}
