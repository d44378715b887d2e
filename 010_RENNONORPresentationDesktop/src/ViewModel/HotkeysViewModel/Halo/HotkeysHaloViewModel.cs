/*
 * Edits the six hotkey combinations of a Halo product, registers each with the hotkey service from
 * DependencyService, and writes every changed key back to the product. Start must run first: it
 * casts the product, enables hotkeys, loads each stored combination, and only then creates the
 * duplicate-check validator. Each key and modifier pair is held in fields, mirrored into the
 * product as a tuple, and compared against the other five pairs before it is accepted. Errors and
 * in-use notices reach the view through HotkeyErrorMessage and IsHotkeyUsed.
 */
using RENNONOR.Core;
using RENNONOR.Core.Hotkeys;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Halo;
using RENNONOR.Core.Services.Validations;
using RENNONOR.Presentation.Desktop.Interfaces;
using RENNONOR.Presentation.Desktop.Interfaces.Halo;
using RENNONOR.Presentation.Desktop.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace RENNONOR.Presentation.Desktop.ViewModel.HotkeysViewModel.Halo
{
    public abstract class HotkeysHaloViewModel : BindableObject, ILifecycleObject
	{
		/// <summary>
		/// This is null when Start received a product that isn't a HaloProduct. The key setters and
		/// SetInitialKeyModifiers write through it without checking.
		/// </summary>
		private HaloProduct HaloProduct;
		/// <summary>
		/// Both stay null until AddHotkeysValidations runs, and ValidateRepeatedHotkeysAction skips
		/// the duplicate check while either is null.
		/// </summary>
		private ValidatableObject<Tuple<string, List<KeyModifiers>>> _validatable;
		private NotRepeatedHotkeysRule<Tuple<string, List<KeyModifiers>>> _notRepeatedHotkeysRule;
		/// <summary>
		/// Every use in this class checks this for null, and without it no combination can be
		/// registered.
		/// </summary>
		public IHotkey HotKeyManager;
		private List<KeyModifiers> _activeNoiseCancellationKeyModifiers;
		private string _activeNoiseCancellationKey;
		private List<KeyModifiers> _masterMuteKeyModifiers;
		private string _masterMuteKey;
		private List<KeyModifiers> _micMuteKeyModifiers;
		private string _micMuteKey;
		private List<KeyModifiers> _noiseGateKeyModifiers;
		private string _noiseGateKey;
		private List<KeyModifiers> _variableMicMonitoringKeyModifiers;
		private string _variableMicMonitoringKey;
		private List<KeyModifiers> _superHumanHearingKeyModifiers;
		private string _superHumanHearingKey;
		private string _hotkeyErrorMessage;
		private bool _isHotkeyUsed;
		private Func<HotkeysFunction, string, List<KeyModifiers>, bool> _validateCommand;
		private Func<HotkeysFunction, bool> _removeCommand;

		/// <summary>
		/// Registered actions read this only when a combination is pressed, not when it is
		/// registered, so it has to be set before a press.
		/// </summary>
		public IHotkeys HotKeys { get; set; }

		public HotkeysHaloViewModel()
		{
			HotKeyManager = DependencyService.Get<IHotkey>();
		}

		/// <summary>
		/// The product must be a HaloProduct, because SetInitialKeyModifiers reads its macros.
		/// Loading runs before AddHotkeysValidations, so the stored combinations are registered
		/// without being checked against each other.
		/// </summary>
		public virtual void Start(Product product)
		{
			HaloProduct = product as HaloProduct;

			EnableHotkeys(true);
			if (HotKeyManager == null)
				return;

			SetInitialKeyModifiers();
			AddHotkeysValidations();
			OnAppearing();
		}

		public virtual void OnAppearing()
		{
		}

		public virtual void OnDisappearing()
		{
			
		}

		/// <summary>
		/// The rule's message is fixed here, but its list of combinations is replaced on every
		/// validation. The manager's in-use callback ignores its argument.
		/// </summary>
		private void AddHotkeysValidations()
		{
			_validatable = new ValidatableObject<Tuple<string, List<KeyModifiers>>>();
			_notRepeatedHotkeysRule = new NotRepeatedHotkeysRule<Tuple<string, List<KeyModifiers>>> { 
				ValidationMessage = Localized.HotkeyAlreadyInUse
			 };
			_validatable.Validations.Add(_notRepeatedHotkeysRule);
			if (HotKeyManager == null)
				return;
			HotKeyManager.HotkeyIsUseAction = args =>
			{
				UpdateMacroInuse();
			};
		}

		/// <summary>
		/// Each modifiers property is set before its key because the key setter builds the
		/// product's macro from the modifiers already stored. In the reverse order, the product
		/// would get the previous modifiers.
		/// </summary>
		private void SetInitialKeyModifiers()
		{
			var masterMuteKey = HaloProduct.MasterMuteMacro;
			MasterMuteKeyModifiers = masterMuteKey.Item2;
			MasterMuteKey = masterMuteKey.Item1;
			ValidateRepeatedHotkeysAction(HotkeysFunction.MasterMute, MasterMuteKey, MasterMuteKeyModifiers);
			var micMuteKey = HaloProduct.MicMuteMacro;
			MicMuteKeyModifiers = micMuteKey.Item2;
			MicMuteKey = micMuteKey.Item1;
			ValidateRepeatedHotkeysAction(HotkeysFunction.MicMute, MicMuteKey, MicMuteKeyModifiers);
			var variableMicMonitoringKey = HaloProduct.VariableMicMonitoringMacro;
			VariableMicMonitoringKeyModifiers = variableMicMonitoringKey.Item2;
			VariableMicMonitoringKey = variableMicMonitoringKey.Item1;
			ValidateRepeatedHotkeysAction(HotkeysFunction.VariableMicMonitoring, VariableMicMonitoringKey, VariableMicMonitoringKeyModifiers);
			var noiseGateKey = HaloProduct.NoiseGateMacro;
			NoiseGateKeyModifiers = noiseGateKey.Item2;
			NoiseGateKey = noiseGateKey.Item1;
			ValidateRepeatedHotkeysAction(HotkeysFunction.NoiseGate, NoiseGateKey, NoiseGateKeyModifiers);
			var activeNoiseCancellationKey = HaloProduct.ActiveNoiseCancellationMacro;
			ActiveNoiseCancellationKeyModifiers = activeNoiseCancellationKey.Item2;
			ActiveNoiseCancellationKey = activeNoiseCancellationKey.Item1;
			ValidateRepeatedHotkeysAction(HotkeysFunction.ANC, ActiveNoiseCancellationKey, ActiveNoiseCancellationKeyModifiers);
			var superHumanHearingKey = HaloProduct.SHHMacro;
			SuperHumanHearingKeyModifiers = superHumanHearingKey.Item2;
			SuperHumanHearingKey = superHumanHearingKey.Item1;
			ValidateRepeatedHotkeysAction(HotkeysFunction.SHH, SuperHumanHearingKey, SuperHumanHearingKeyModifiers);
		}

		public List<KeyModifiers> ActiveNoiseCancellationKeyModifiers
		{
			get => _activeNoiseCancellationKeyModifiers;
			set
			{
				_activeNoiseCancellationKeyModifiers = value;
				OnPropertyChanged();
			}
		}
		public string ActiveNoiseCancellationKey
		{
			get => _activeNoiseCancellationKey;
			set
			{
				_activeNoiseCancellationKey = value;
				OnPropertyChanged();
				// Only the key setter writes to the product, pairing the new key with the current
				// modifiers. A change to the modifiers alone reaches the product only when the key
				// is set again.
				var tupleMacro = CreateHotkeyTuple(value, ActiveNoiseCancellationKeyModifiers);
				HaloProduct.ActiveNoiseCancellationMacro = tupleMacro;
			}
		}
		public List<KeyModifiers> MasterMuteKeyModifiers
		{
			get => _masterMuteKeyModifiers;
			set
			{
				_masterMuteKeyModifiers = value;
				OnPropertyChanged();
			}
		}
		public string MasterMuteKey
		{
			get => _masterMuteKey;
			set
			{
				_masterMuteKey = value;
				OnPropertyChanged();
				var tupleMacro = CreateHotkeyTuple(value, MasterMuteKeyModifiers);
				HaloProduct.MasterMuteMacro = tupleMacro;
			}
		}
		public List<KeyModifiers> MicMuteKeyModifiers
		{
			get => _micMuteKeyModifiers;
			set
			{
				_micMuteKeyModifiers = value;
				OnPropertyChanged();
			}
		}
		public string MicMuteKey
		{
			get => _micMuteKey;
			set
			{
				_micMuteKey = value;
				OnPropertyChanged();
				var tupleMacro = CreateHotkeyTuple(value, MicMuteKeyModifiers);
				HaloProduct.MicMuteMacro = tupleMacro;
			}
		}
		public List<KeyModifiers> NoiseGateKeyModifiers
		{
			get => _noiseGateKeyModifiers;
			set
			{
				_noiseGateKeyModifiers = value;
				OnPropertyChanged();
			}
		}
		public string NoiseGateKey
		{
			get => _noiseGateKey;
			set
			{
				_noiseGateKey = value;
				OnPropertyChanged();
				var tupleMacro = CreateHotkeyTuple(value, NoiseGateKeyModifiers);
				HaloProduct.NoiseGateMacro = tupleMacro;
			}
		}
		public List<KeyModifiers> VariableMicMonitoringKeyModifiers
		{
			get => _variableMicMonitoringKeyModifiers;
			set
			{
				_variableMicMonitoringKeyModifiers = value;
				OnPropertyChanged();
			}
		}
		public string VariableMicMonitoringKey
		{
			get => _variableMicMonitoringKey;
			set
			{
				_variableMicMonitoringKey = value;
				OnPropertyChanged();
				var tupleMacro = CreateHotkeyTuple(value, VariableMicMonitoringKeyModifiers);
				HaloProduct.VariableMicMonitoringMacro = tupleMacro;
			}
		}
		public List<KeyModifiers> SuperHumanHearingKeyModifiers
		{
			get => _superHumanHearingKeyModifiers;
			set
			{
				_superHumanHearingKeyModifiers = value;
				OnPropertyChanged();
			}
		}
		public string SuperHumanHearingKey
		{
			get => _superHumanHearingKey;
			set
			{
				_superHumanHearingKey = value;
				OnPropertyChanged();
				var tupleMacro = CreateHotkeyTuple(value, SuperHumanHearingKeyModifiers);
				HaloProduct.SHHMacro = tupleMacro;
			}
		}

		public string HotkeyErrorMessage
		{
			get => _hotkeyErrorMessage;
			set
			{
				_hotkeyErrorMessage = value;
				OnPropertyChanged();
			}
		}
		
		public bool IsHotkeyUsed
		{
			get => _isHotkeyUsed;
			set
			{
				_isHotkeyUsed = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Each delegate is cached on first access, so every read returns the same instance.
		/// </summary>
		public Func<HotkeysFunction, string, List<KeyModifiers>, bool> ValidateCommand => _validateCommand ?? (_validateCommand = ValidateRepeatedHotkeysAction);
		public Func<HotkeysFunction, bool> RemoveCommand => _removeCommand ?? (_removeCommand = UnregisterMacroAction);

		/// <summary>
		/// Runs from the manager's in-use callback: it marks the validator invalid, shows the error
		/// and flips IsHotkeyUsed.
		/// </summary>
		private void UpdateMacroInuse()
		{
			_validatable.IsValid = false;
			HotkeyErrorMessage = Localized.HotkeyAlreadyInUse;
			ShowAndHideComboInUseWarning();
		}

		/// <summary>
		/// Registration comes before the duplicate check. A combination that registers but fails
		/// the rule is unregistered again, so the manager keeps nothing that was rejected. The
		/// first validator error becomes the message, and success clears it. For example, with
		/// MicMute on Ctrl+M and NoiseGate being set to Ctrl+M, the rule receives the five
		/// non-NoiseGate pairs, MicMute's included.
		/// </summary>
		private bool ValidateRepeatedHotkeysAction(HotkeysFunction selectedHotkey, string hotKey, List<KeyModifiers> modifiers)
		{
			var newHotkeyTuple = new Tuple<string, List<KeyModifiers>>(hotKey, modifiers);
			if (!RegisterMacroAction(selectedHotkey, newHotkeyTuple))
			{
				HotkeyErrorMessage = Localized.HotkeyAlreadyInUse;
				return false;
			}

			// This is true during SetInitialKeyModifiers, so there a successful registration alone
			// accepts the combination, and the error text and IsHotkeyUsed are left unchanged.
			if (_notRepeatedHotkeysRule == null || _validatable == null)
				return true;

			_notRepeatedHotkeysRule.ListValues = CreateHotkeysForValidation(selectedHotkey);
			if (!_validatable.Validate(newHotkeyTuple))
			{
				UnregisterMacro(newHotkeyTuple.Item1, newHotkeyTuple.Item2);
				HotkeyErrorMessage = _validatable.Errors[0];
				return false;
			}
			HotkeyErrorMessage = string.Empty;
			ShowAndHideComboInUseWarning();
			return true;
		}

		/// <summary>
		/// Each action reads the product's flag at press time and requests the opposite value, so a
		/// press toggles the current state. Unlisted functions return false without registering.
		/// </summary>
		private bool RegisterMacroAction(HotkeysFunction selectedHotkey, Tuple<string, List<KeyModifiers>> newHotkey)
		{
			switch (selectedHotkey)
			{
				case HotkeysFunction.MasterMute:
					return RegisterMacro(() => HotKeys.ToggleMasterVolumeMute(), newHotkey);
				case HotkeysFunction.SHH:
					return RegisterMacro(() => HotKeys.OnSHHEnabledChanged(!HaloProduct.SHHEnabled), newHotkey);
				case HotkeysFunction.MicMute:
					return RegisterMacro(() => HotKeys.OnMicMuteEnabledChanged(!HaloProduct.MicMuteEnabled), newHotkey);
				case HotkeysFunction.NoiseGate:
					return RegisterMacro(() =>
					{
						Logger.D($"RegisterMacro for HotkeysFunction: NoiseGate with MicMuteEnabled on {HaloProduct.MicMuteEnabled}");
						// While mic mute is on, noise gate and mic monitoring presses are only
						// logged.
						if (HaloProduct.MicMuteEnabled) return;
						HotKeys.OnMicNoiseGateEnabledChanged(!HaloProduct.MicNoiseGateEnabled);
					}, newHotkey);
				case HotkeysFunction.VariableMicMonitoring:
					return RegisterMacro(() =>
					{
						Logger.D($"RegisterMacro for HotkeysFunction: VariableMicMonitoring with MicMuteEnabled on {HaloProduct.MicMuteEnabled}");
						if (HaloProduct.MicMuteEnabled) return;
						HotKeys.OnMicMonitorEnabledChanged(!HaloProduct.MicMonitorEnabled);

					}, newHotkey);
				case HotkeysFunction.ANC:
					return RegisterMacro(() => HotKeys.OnANCEnabledChanged(!HaloProduct.ANCEnabled), newHotkey);
				default:
					return false;
			}
		}

		/// <summary>
		/// A bare key without modifiers is rejected before it reaches the manager.
		/// </summary>
		private bool RegisterMacro(Action action, Tuple<string, List<KeyModifiers>> newHotkey)
		{
			if (string.IsNullOrEmpty(newHotkey.Item1) || newHotkey.Item2 == null || newHotkey.Item2.Count == 0)
				return false;
			if (HotKeyManager == null)
				return false;
			return HotKeyManager.Register(newHotkey.Item1, newHotkey.Item2, action);
		}

		/// <summary>
		/// This removes the combination now held in the function's properties, so it must run
		/// before those properties take a new value.
		/// </summary>
		private bool UnregisterMacroAction(HotkeysFunction selectedHotkey)
		{
			switch (selectedHotkey)
			{
				case HotkeysFunction.MasterMute:
					return UnregisterMacro(MasterMuteKey, MasterMuteKeyModifiers);
				case HotkeysFunction.SHH:
					return UnregisterMacro(SuperHumanHearingKey, SuperHumanHearingKeyModifiers);
				case HotkeysFunction.MicMute:
					return UnregisterMacro(MicMuteKey, MicMuteKeyModifiers);
				case HotkeysFunction.NoiseGate:
					return UnregisterMacro(NoiseGateKey, NoiseGateKeyModifiers);
				case HotkeysFunction.VariableMicMonitoring:
					return UnregisterMacro(VariableMicMonitoringKey, VariableMicMonitoringKeyModifiers);
				case HotkeysFunction.ANC:
					return UnregisterMacro(ActiveNoiseCancellationKey, ActiveNoiseCancellationKeyModifiers);
				default:
					return false;
			}
		}

		private bool UnregisterMacro(string key, List<KeyModifiers> keyModifiers)
		{
			if (HotKeyManager == null)
				return false;
			return HotKeyManager.Unregister(key, keyModifiers);
		}

		/// <summary>
		/// Six pairs are built and the one for the edited function is dropped, leaving five.
		/// Editing ANC, for example, compares against MasterMute, SHH, MicMute, NoiseGate and
		/// VariableMicMonitoring. The tuples reference the same modifier lists as the properties.
		/// </summary>
		private List<Tuple<string, List<KeyModifiers>>> CreateHotkeysForValidation(HotkeysFunction currentHotkeyType)
		{
			var macros = new List<Tuple<HotkeysFunction, Tuple<string, List<KeyModifiers>>>>
			{
				Tuple.Create(HotkeysFunction.MasterMute, CreateHotkeyTuple(MasterMuteKey, MasterMuteKeyModifiers)),
				Tuple.Create(HotkeysFunction.SHH, CreateHotkeyTuple(SuperHumanHearingKey, SuperHumanHearingKeyModifiers)),
				Tuple.Create(HotkeysFunction.MicMute, CreateHotkeyTuple(MicMuteKey, MicMuteKeyModifiers)),
				Tuple.Create(HotkeysFunction.NoiseGate, CreateHotkeyTuple(NoiseGateKey, NoiseGateKeyModifiers)),
				Tuple.Create(HotkeysFunction.VariableMicMonitoring, CreateHotkeyTuple(VariableMicMonitoringKey, VariableMicMonitoringKeyModifiers)),
				Tuple.Create(HotkeysFunction.ANC, CreateHotkeyTuple(ActiveNoiseCancellationKey, ActiveNoiseCancellationKeyModifiers)),
			};
			var filteredHotkeys = macros.Where(function => function.Item1 != currentHotkeyType).Select(function => function.Item2);
			return filteredHotkeys.ToList();
		}

		private Tuple<string, List<KeyModifiers>> CreateHotkeyTuple(string hoyKey, List<KeyModifiers> keyModifiers)
		{
			return new Tuple<string, List<KeyModifiers>>(hoyKey, keyModifiers);
		}

		/// <summary>
		/// Sets IsHotkeysTabOpen to true, and RestoreHotkeys sets it back to false. Neither does
		/// anything without a manager.
		/// </summary>
		private void TurnOffHotkeys()
		{
			if (HotKeyManager == null)
				return;
			HotKeyManager.IsHotkeysTabOpen = true;
		}
		private void RestoreHotkeys()
		{
			if (HotKeyManager == null)
				return;
			HotKeyManager.IsHotkeysTabOpen = false;

		}
		private void EnableHotkeys(bool state)
		{
			if (HotKeyManager == null)
				return;
			HotKeyManager.IsHotkeysEnabled = state;
		}

		/// <summary>
		/// Flips the flag instead of setting it, so every call raises a change with a new value.
		/// The value itself carries no meaning.
		/// </summary>
		private void ShowAndHideComboInUseWarning()
		{
			IsHotkeyUsed = !IsHotkeyUsed;
		}
	}
}
