/*
 * Lets the user choose the function of a Halo product's remappable encoder, kept separately for a
 * console mode and a PC mode. Subclasses supply the function lists and the product storage, and
 * this class turns the current list into Option entries in PresetModeList and marks the one whose
 * Type equals PresetMode. A user tap or a device report both go through OnPresetModeChanged, which
 * moves the mark and hands the result to the abstract overload that writes it to the product. The
 * mode flags and DualMode must be set before SetPresetModeList runs, because the list contents and
 * the option names depend on them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using RENNONOR.Core;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Halo;
using static RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;
using RENNONOR.Core.Products.Halo.Listeners;
using RENNONOR.Core.Products.Listeners;
using RENNONOR.Core.ViewModel.Utilities;
using RENNONOR.Presentation.Mobile.ViewModel;
using Xamarin.Forms;
using RENNONOR.Presentation.Mobile.TB.TB_Localization;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.HeadphoneWheelViewModel.Halo
{
    public abstract class HeadphoneWheelHaloMobileViewModel : MobileProductViewModel,
        IPresetSettingsListener<REMAPPABLE_ENCODER_FUNCTION>,
        IReconnectingSettingsListener,
        IHaloRemappableEncoderSettingListener
    {
        private bool _isTXPairing;
        private REMAPPABLE_ENCODER_FUNCTION _presetMode;
        private Option<REMAPPABLE_ENCODER_FUNCTION> _optionMode;
        private ObservableCollection<Option<REMAPPABLE_ENCODER_FUNCTION>> _presetModeList;
        private DUAL_MODE _dualMode;
        private bool _isConsoleClicked;
        private bool _isPCClicked;

        private ICommand _backClickedCommand;
        private ICommand _consoleClickedCommand;

        public ICommand _pcClickedCommand;
        private ICommand _presetClickedCommand;

        /// <summary>
        /// Holds the same object the subclass keeps in its typed property. It is null until Start
        /// runs, and OnAppearing, OnDisappearing and SetPresetModeList do nothing while it is null.
        /// </summary>
        protected HaloProduct HaloProduct { get; set; }

        protected abstract List<REMAPPABLE_ENCODER_FUNCTION> AllRemappableEncoderFunctions();

        protected abstract void OnPresetModeChanged(DUAL_MODE mode, Option<REMAPPABLE_ENCODER_FUNCTION> newOption);

        public HeadphoneWheelHaloMobileViewModel() : base()
        {
            PresetModeList = new ObservableCollection<Option<REMAPPABLE_ENCODER_FUNCTION>>();
        }

        public override async Task Start(RENNONOR.Core.Products.Product product)
        {
            // This must be assigned before SetPresetModeList, which builds nothing while
            // HaloProduct is null.
            HaloProduct = product as HaloProduct;

            SetPresetModeList();

            await base.Start(product);
        }

        public virtual void OnAppearing()
        {
            if (HaloProduct == null)
            {
                return;
            }
            // Registers this view model for the product's reconnect and encoder callbacks. If
            // OnAppearing runs before Start, nothing is registered.
            HaloProduct.ReconnectingSettingsListener = this;
            HaloProduct.RemappableEncoderSettingListener = this;
        }

        public virtual void OnDisappearing()
        {
            if (HaloProduct == null)
            {
                return;
            }
            // After this point, changes the product reports are not seen by this view model.
            HaloProduct.ReconnectingSettingsListener = null;
            HaloProduct.RemappableEncoderSettingListener = null;
        }

        protected virtual Option<REMAPPABLE_ENCODER_FUNCTION> GetSelectedMode()
        {
            // Matches on Type against PresetMode and returns null when no entry has it, for
            // example right after the list is cleared.
            return PresetModeList.FirstOrDefault(s => s.Type == PresetMode);
        }

        protected virtual Option<REMAPPABLE_ENCODER_FUNCTION> CreateOption(REMAPPABLE_ENCODER_FUNCTION preset)
        {
            // The name depends on IsConsoleClicked at the moment the option is created, so the
            // mode flags must be set before the list is built.
            var o = new Option<REMAPPABLE_ENCODER_FUNCTION>()
            {
                Type = preset,
                Name = preset.LocalizedName(IsConsoleClicked, HaloProduct)
            };
            return o;
        }

        protected virtual void ConsoleCommand(bool refreshList)
        {
            // The flags are set before the refresh because CreateOption reads IsConsoleClicked for
            // every name. DualMode is left to the console subclasses, which set it before calling
            // this.
            IsConsoleClicked = true;
            IsPCClicked = false;
            
            if (refreshList)
                SetPresetModeList();
        }
        protected virtual void PCCommand(bool refreshList)
        {
            IsPCClicked = true;
            IsConsoleClicked = false;
            // DualMode is set before the refresh so AllRemappableEncoderFunctions returns the PC
            // list.
            DualMode = DUAL_MODE.PC;
            
            if (refreshList)
                SetPresetModeList();
        }

        public void ShowLoadingProcess()
        {
            Logger.T();

            // Marks a TX pairing as in progress; HideLoadingProcess clears it.
            ISTXPairing = true;
        }

        public void HideLoadingProcess()
        {
            Logger.T();

            ISTXPairing = false;
        }

        public virtual bool ISTXPairing 
        {
            get { return _isTXPairing; }
            set {
                if (_isTXPairing == value)
                {
                    return;
                }
                _isTXPairing = value;
                OnPropertyChanged(nameof(ISTXPairing));
            }
        }

        public REMAPPABLE_ENCODER_FUNCTION PresetMode
        {
            get
            {
                return _presetMode;
            }
            set
            {
                if (_presetMode == value)
                {
                    return;
                }
                _presetMode = value;
                OnPropertyChanged("PresetMode");
            }
        }

        public Option<REMAPPABLE_ENCODER_FUNCTION> OptionMode
        {
            get
            {
                return _optionMode;
            }
            set
            {
                if (_optionMode == value)
                {
                    return;
                }
                _optionMode = value;
                OnPropertyChanged("OptionMode");
            }
        }

        public void OnPresetModeChanged(REMAPPABLE_ENCODER_FUNCTION mode)
        {
            // Only logs. The Option overload below calls it for every real change.
            Logger.D($"OnPresetModeChanged: {mode}");
        }
        /// <summary>
        /// The order matters. The old entry is found and cleared through the old PresetMode, then
        /// PresetMode changes, and the new entry is found and marked. An old entry missing from the
        /// list is skipped; the new lookup assumes the value is in the list, or it throws.
        /// </summary>
        public void OnPresetModeChanged(Option<REMAPPABLE_ENCODER_FUNCTION> optionMode)
        {
            // Choosing the entry that is already current returns here, so the product is not
            // written again.
            if (optionMode.Type == this.PresetMode) { return; }
            OnPresetModeChanged(optionMode.Type);
            Option<REMAPPABLE_ENCODER_FUNCTION> oldOption = this.GetSelectedMode();
            if (oldOption != null) { oldOption.IsSelected = false; }

            PresetMode = optionMode.Type;
            OptionMode = optionMode;
            Option<REMAPPABLE_ENCODER_FUNCTION> newOption = GetSelectedMode();
            newOption.IsSelected = true;

            // Passes the list's own entry; subclasses store its Type in the product slot chosen by
            // the current DualMode.
            OnPresetModeChanged(this.DualMode, newOption);
        }

        public void OnPresetModeEdited(Option<REMAPPABLE_ENCODER_FUNCTION> optionMode)
        {
        }

        public void SetPresetModeList()
        {
            // Returns before Clear when there is no product, so the existing list stays as it is.
            if (HaloProduct == null) { return; }

            // Refresh product choices
            PresetModeList.Clear();

            // Each call creates new Option objects, so entries from an earlier build are no longer
            // in PresetModeList.
            AllRemappableEncoderFunctions().ForEach(preset =>
            {
                Option<REMAPPABLE_ENCODER_FUNCTION> option = CreateOption(preset);
                PresetModeList.Add(option);
                Logger.D($"Adding Preset: {preset} to ObservableColletion");
            });

            // Last throws when the function list is empty, so the product must offer at least one
            // function.
            PresetModeList.Last().IsLastItem = true;

            // Matches the PresetMode the subclass loaded from the product. If it is missing from
            // the new list, nothing is marked and OptionMode keeps its earlier object.
            Option<REMAPPABLE_ENCODER_FUNCTION> selected = GetSelectedMode();

            // Last selected from device settings
            if (selected == null) { return; }
            selected.IsSelected = true;
            this.OptionMode = selected;
            this.PresetMode = this.OptionMode.Type;
        }

        public void OnRemappableEncoderFunctionChanged(REMAPPABLE_ENCODER_FUNCTION function, TX_STATE state)
        {
            // A reported function is applied only when it differs from PresetMode and the TX state
            // fits the active mode: DONGLE_BT or BASE_BT while PC is active, BASE_3DAUDIO_ONLY
            // while console is active. For example, BASE_BT arriving while console is active is
            // ignored. While both flags are false, every report is ignored.
            if (PresetMode != function)
            {
                Logger.D($"{function}/{state}");
                if (IsPCClicked && (state == TX_STATE.DONGLE_BT || state == TX_STATE.BASE_BT))
                {
                    SetRemappableEncoderFunction(function);
                    return;
                }
                if (IsConsoleClicked && state == TX_STATE.BASE_3DAUDIO_ONLY)
                {
                    SetRemappableEncoderFunction(function);
                    return;
                }
            }
        }
        private void SetRemappableEncoderFunction(REMAPPABLE_ENCODER_FUNCTION function)
        {
            // The result is null when the function is not in the current list. A result equal to
            // OptionMode means that function is already the one shown.
            Option<REMAPPABLE_ENCODER_FUNCTION> preset = PresetModeList.FirstOrDefault(option => option.Type == function);
            if (preset == null || preset == OptionMode) { return; }
            // Takes the same path as a user tap, so the reported value is also written back to the
            // product through the abstract overload.
            OnPresetModeChanged(preset);
        }

        public virtual string ConsoleText => string.Empty;

        /// <summary>
        /// Subclasses override this, and reading it on a class that does not override it throws.
        /// </summary>
        public virtual bool IsHaloX { get { throw new NotImplementedException("IsHaloX is not implemented at HeadphoneWheelHaloMobileViewModel"); } }

        public ObservableCollection<Option<REMAPPABLE_ENCODER_FUNCTION>> PresetModeList
        {
            get { return _presetModeList; }
            set
            {
                // Replacing the collection raises a notification, but later rebuilds only Clear
                // and Add to the instance the constructor created.
                this._presetModeList = value;
                OnPropertyChanged(nameof(PresetModeList));
            }
        }

        public virtual DUAL_MODE DualMode
        {
            get {
                return _dualMode;
            }
            set {
                if (_dualMode == value)
                {
                    return;
                }
                // Unlike the other setters, this one raises no change notification when DualMode
                // changes.
                _dualMode = value;
            }
        }

        public virtual bool IsConsoleClicked 
        { 
            get {
                return _isConsoleClicked;
            }
            set {
                if (_isConsoleClicked == value)
                {
                    return;
                }
                _isConsoleClicked = value;
                OnPropertyChanged(nameof(IsConsoleClicked));
            } 
        }
        public virtual bool IsPCClicked 
        { 
            get {
                return _isPCClicked;
            }
            set {
                if (_isPCClicked == value)
                {
                    return;
                }
                _isPCClicked = value;
                OnPropertyChanged(nameof(IsPCClicked));
            } 
        }

        public ICommand BackClickedCommand
        {
            get
            {
                // Each command is created on first read and then cached in its field.
                return _backClickedCommand ?? (_backClickedCommand = new Command(() =>
                {
                    NavigateToPreviousScreen();
                }));
            }
        }

        // Setup options for Command
        public ICommand ConsoleClickedCommand
        {
            get
            {
                return _consoleClickedCommand ?? (_consoleClickedCommand = new Command(() =>
                {
                    // Passing true rebuilds the list for the newly chosen mode, unlike the calls
                    // made from Start.
                    ConsoleCommand(true);
                }));
            }
        }
        public ICommand PCClickedCommand
        {
            get
            {
                return _pcClickedCommand ?? (_pcClickedCommand = new Command(() =>
                {
                    PCCommand(true);
                }));
            }
        }
        public ICommand PresetClickedCommand
        {
            get
            {
                // The command parameter is the tapped Option, which is passed straight to
                // OnPresetModeChanged.
                return _presetClickedCommand ?? (_presetClickedCommand = new Command<Option<REMAPPABLE_ENCODER_FUNCTION>>((args) =>
                {
                    OnPresetModeChanged(args);
                }));
            }
        }
    }
}
