/*
 * A Xamarin.Forms view that lists microphone equalizer presets and exposes bindable commands for
 * selecting, editing, deleting and creating them. The basic and advance flags, together with the
 * preset-limit flag, decide whether the create button or the limit label is shown. Each flag's
 * change callback recomputes that visibility from the control's current values.
 * PresetEditModeCommand toggles edit mode on one preset, and switching one preset into edit mode
 * switches every other preset in PresetModeList out of it.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using RENNONOR.Core;
using RENNONOR.Core.Products;
using static RENNONOR.Core.ViewModel.HaloViewModel.Types;
using Xamarin.Forms;
using RENNONOR.Presentation.Mobile.Localization;

namespace RENNONOR.Presentation.Mobile.TB.View.Halo.Controls.EqualizerPrests
{
    public partial class MicEqualizerPresetsControl : ContentView
    {
		#region FIELDS
		/// <summary>
		/// Backing field for the lazily built PresetEditModeCommand; it stays null until that
		/// property is first read.
		/// </summary>
		private ICommand _presetEditModeCommand;
		#endregion

		public MicEqualizerPresetsControl()
		{
			InitializeComponent();
        }

		#region PROPERTIES
		/// <summary>
		/// Defaults to true. Change callbacks do not run for the default value, so the initial
		/// visibility of the create button and the limit label comes from the XAML until a binding
		/// changes one of the flags.
		/// </summary>
		public static readonly BindableProperty IsBasicButtonClickedProperty = BindableProperty.Create(propertyName: nameof(IsBasicButtonClicked), returnType: typeof(bool),
			declaringType: typeof(MicEqualizerPresetsControl), defaultValue: true, defaultBindingMode: BindingMode.OneWay, validateValue: null, propertyChanged: OnIsBasicButtonClickedChanged);

		public bool IsBasicButtonClicked
		{
			get { return (bool)GetValue(IsBasicButtonClickedProperty); }
			set { SetValue(IsBasicButtonClickedProperty, value); }
		}

		/// <summary>
		/// Acts only when the new value is true, hiding both the create button and the limit label.
		/// Setting it to false changes nothing here, and visibility stays as it was until the
		/// advance or limit callback runs.
		/// </summary>
		private static void OnIsBasicButtonClickedChanged(BindableObject bindable, object oldValue, object newValue)
		{
			MicEqualizerPresetsControl control = (MicEqualizerPresetsControl)bindable;

			bool advanceButtonClicked = (bool)newValue;

			if (advanceButtonClicked)
            {
				control.btnCreatePreset.IsVisible = false;
				control.lblLimitPreset.IsVisible = false;
			}
		}

		public static readonly BindableProperty IsAdvanceButtonClickedProperty = BindableProperty.Create(propertyName: nameof(IsAdvanceButtonClicked), returnType: typeof(bool),
			declaringType: typeof(MicEqualizerPresetsControl), defaultValue: false, defaultBindingMode: BindingMode.OneWay, validateValue: null, propertyChanged: OnIsAdvanceButtonClickedChanged);

		public bool IsAdvanceButtonClicked
		{
			get { return (bool)GetValue(IsAdvanceButtonClickedProperty); }
			set { SetValue(IsAdvanceButtonClickedProperty, value); }
		}

		/// <summary>
		/// Acts only when the new value is true and shows exactly one of the two elements. With
		/// IsPresetLimitReached true the label is shown and the button hidden, and the reverse when
		/// it is false. Setting it to false changes nothing.
		/// </summary>
		private static void OnIsAdvanceButtonClickedChanged(BindableObject bindable, object oldValue, object newValue)
		{
			MicEqualizerPresetsControl control = (MicEqualizerPresetsControl)bindable;

			bool advanceButtonClicked = (bool)newValue;

			if (advanceButtonClicked)
			{
				control.btnCreatePreset.IsVisible = !control.IsPresetLimitReached;
				control.lblLimitPreset.IsVisible = control.IsPresetLimitReached;
			}
		}

		public static readonly BindableProperty AdvanceButtonClickedCommandProperty = BindableProperty.Create(propertyName: nameof(AdvanceButtonClickedCommand), returnType: typeof(ICommand),
			declaringType: typeof(MicEqualizerPresetsControl), defaultValue: null, defaultBindingMode: BindingMode.OneWay);

		public ICommand AdvanceButtonClickedCommand
		{
			get { return (ICommand)GetValue(AdvanceButtonClickedCommandProperty); }
			set { SetValue(AdvanceButtonClickedCommandProperty, value); }
		}

		public static readonly BindableProperty BasicButtonClickedCommandProperty = BindableProperty.Create(propertyName: nameof(BasicButtonClickedCommand), returnType: typeof(ICommand),
			declaringType: typeof(MicEqualizerPresetsControl), defaultValue: null, defaultBindingMode: BindingMode.OneWay);

		public ICommand BasicButtonClickedCommand
		{
			get { return (ICommand)GetValue(BasicButtonClickedCommandProperty); }
			set { SetValue(BasicButtonClickedCommandProperty, value); }
		}

		/// <summary>
		/// TwoWay binding. PresetEditModeCommand walks this collection, so it must be set before
		/// any preset enters edit mode.
		/// </summary>
		public static readonly BindableProperty PresetModeListProperty = BindableProperty.Create(propertyName: nameof(PresetModeList), returnType: typeof(ObservableCollection<Option<MIC_OPTION_PRESET>>),
		   declaringType: typeof(MicEqualizerPresetsControl), defaultValue: null, defaultBindingMode: BindingMode.TwoWay);

		public ObservableCollection<Option<MIC_OPTION_PRESET>> PresetModeList
		{
			get { return (ObservableCollection<Option<MIC_OPTION_PRESET>>)GetValue(PresetModeListProperty); }
			set { SetValue(PresetModeListProperty, value); }
		}

		public static readonly BindableProperty PresetClickedCommandProperty = BindableProperty.Create(propertyName: nameof(PresetClickedCommand), returnType: typeof(ICommand),
		    declaringType: typeof(MicEqualizerPresetsControl), defaultValue: null, defaultBindingMode: BindingMode.OneWay);

		public ICommand PresetClickedCommand
		{
			get { return (ICommand)GetValue(PresetClickedCommandProperty); }
			set { SetValue(PresetClickedCommandProperty, value); }
		}

		public static readonly BindableProperty PresetEditedClickedCommandProperty = BindableProperty.Create(propertyName: nameof(PresetEditedClickedCommand), returnType: typeof(ICommand),
		    declaringType: typeof(MicEqualizerPresetsControl), defaultValue: null, defaultBindingMode: BindingMode.OneWay);

		public ICommand PresetEditedClickedCommand
		{
			get { return (ICommand)GetValue(PresetEditedClickedCommandProperty); }
			set { SetValue(PresetEditedClickedCommandProperty, value); }
		}

		public static readonly BindableProperty PresetDeletedClickedCommandProperty = BindableProperty.Create(propertyName: nameof(PresetDeletedClickedCommand), returnType: typeof(ICommand),
		    declaringType: typeof(MicEqualizerPresetsControl), defaultValue: null, defaultBindingMode: BindingMode.OneWay);

		public ICommand PresetDeletedClickedCommand
		{
			get { return (ICommand)GetValue(PresetDeletedClickedCommandProperty); }
			set { SetValue(PresetDeletedClickedCommandProperty, value); }
		}

		public static readonly BindableProperty CreatePresetClickedCommandProperty = BindableProperty.Create(propertyName: nameof(CreatePresetClickedCommand), returnType: typeof(ICommand),
		    declaringType: typeof(MicEqualizerPresetsControl), defaultValue: null, defaultBindingMode: BindingMode.OneWay);

		public ICommand CreatePresetClickedCommand
		{
			get { return (ICommand)GetValue(CreatePresetClickedCommandProperty); }
			set { SetValue(CreatePresetClickedCommandProperty, value); }
		}

		/// <summary>
		/// TwoWay binding, so the control can push a change back to the bound source.
		/// </summary>
		public static readonly BindableProperty IsInstuctionLongPressVisibleProperty = BindableProperty.Create(propertyName: nameof(IsInstuctionLongPressVisible), returnType: typeof(bool),
		    declaringType: typeof(MicEqualizerPresetsControl), defaultValue: false, defaultBindingMode: BindingMode.TwoWay);

		public bool IsInstuctionLongPressVisible
		{
			get { return (bool)GetValue(IsInstuctionLongPressVisibleProperty); }
			set { SetValue(IsInstuctionLongPressVisibleProperty, value); }
		}

		/// <summary>
		/// TwoWay binding. Its callback re-evaluates visibility using whichever mode flag is
		/// currently set.
		/// </summary>
		public static readonly BindableProperty IsPresetLimitReachedProperty = BindableProperty.Create(propertyName: nameof(IsPresetLimitReached), returnType: typeof(bool),
		   declaringType: typeof(MicEqualizerPresetsControl), defaultValue: false, defaultBindingMode: BindingMode.TwoWay, validateValue: null, propertyChanged: OnIsPresetLimitReachedChanged);

		public bool IsPresetLimitReached
		{
			get { return (bool)GetValue(IsPresetLimitReachedProperty); }
			set { SetValue(IsPresetLimitReachedProperty, value); }
		}

		/// <summary>
		/// The basic flag takes precedence: if both mode flags are true, both elements are hidden
		/// and the method returns early. If neither flag is true, nothing changes. Example: with
		/// only IsAdvanceButtonClicked true, a change of the limit flag to true hides
		/// btnCreatePreset and shows lblLimitPreset.
		/// </summary>
		private static void OnIsPresetLimitReachedChanged(BindableObject bindable, object oldValue, object newValue)
		{
			MicEqualizerPresetsControl control = (MicEqualizerPresetsControl)bindable;

			bool limitReached = (bool)newValue;

			if (control.IsBasicButtonClicked)
            {
				control.btnCreatePreset.IsVisible = false;
				control.lblLimitPreset.IsVisible = false;
				return;
			}

			if (control.IsAdvanceButtonClicked)
			{
				control.btnCreatePreset.IsVisible = !limitReached;
				control.lblLimitPreset.IsVisible = limitReached;
			}
		}

		/// <summary>
		/// Built on first read and then cached in _presetEditModeCommand, so every later read
		/// returns the same Command instance. The parameter is the tapped preset option.
		/// </summary>
		public ICommand PresetEditModeCommand => _presetEditModeCommand ?? (_presetEditModeCommand = new Command<Option<MIC_OPTION_PRESET>>(
	   (args) =>
	   {
		   // Tapping a preset that is already in edit mode takes it out of edit mode and leaves
		   // the other presets untouched.
		   if (args.IsInEditMode)
		   {
			   args.IsInEditMode = false;
		   }
		   else
		   {
			   // All is used here only to visit each item; the lambda always returns true, so the
			   // walk never stops early and every item in the list is cleared before the tapped
			   // one is switched on.
			   PresetModeList.All(item => { item.IsInEditMode = false; return true; });
			   args.IsInEditMode = true;
		   }
	   }));
        #endregion
    }
}
