/*
 * A view model for a Halo product's mode screen, where the user picks which function a remappable
 * button performs, in console or PC mode. Start stores the product and builds PresetModeList from
 * the derived AllRemappableButtonFunctions. OnAppearing and OnDisappearing attach and detach this
 * object as the product's listeners, so device reports reach OnRemappableButtonFunctionChanged
 * only while the screen is shown. The current choice lives in three places that must agree:
 * PresetMode (the function), OptionMode (the option object) and the IsSelected flag on one list
 * entry. Derived classes save each change through OnPresetModeChanged(DUAL_MODE, option).
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using RENNONOR.Core;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Halo;
using RENNONOR.Core.Products.Halo.Listeners;
using RENNONOR.Core.Products.Halo.IOMessages.DIAG;
using RENNONOR.Core.Products.Listeners;
using static RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.ModeViewModel.Halo
{
    public abstract class ModeHaloMobileViewModel : RENNONOR.Presentation.Mobile.ViewModel.MobileProductViewModel, IPresetSettingsListener<REMAPPABLE_BUTTON_FUNCTION>, IReconnectingSettingsListener, IHaloRemappableButtonSettingListener
    {
        /// <summary>
        /// This is null when Start receives a product that is not a HaloProduct. SetPresetModeList,
        /// OnAppearing and OnDisappearing then return early.
        /// </summary>
        protected HaloProduct HaloProduct { get; set; }

        private bool _isTXPairing = false;
        /// <summary>
        /// GetSelectedMode finds the list entry by this value, so it must be updated in step with
        /// OptionMode and the IsSelected flags.
        /// </summary>
        private REMAPPABLE_BUTTON_FUNCTION _presetMode;
        private Option<REMAPPABLE_BUTTON_FUNCTION> _optionMode;
        private ObservableCollection<Option<REMAPPABLE_BUTTON_FUNCTION>> _presetModeList;

        private DUAL_MODE _dualMode;

        /// <summary>
        /// Both Console and PC commands set one of these flags to true and the other to false.
        /// </summary>
        private bool _isConsoleClicked = false;
        private bool _isPCClicked = false;

        private ICommand _backClickedCommand;
        private ICommand _consoleClickedCommand;
        public ICommand _pcClickedCommand;
        private ICommand _presetClickedCommand;

        public ModeHaloMobileViewModel()
        {
            // The collection is created once here, and SetPresetModeList clears and refills this
            // same instance, so bindings to it stay valid.
            PresetModeList = new ObservableCollection<Option<REMAPPABLE_BUTTON_FUNCTION>>();
        }


        public async override Task Start(Product product)
        {
            HaloProduct = product as HaloProduct;

            // The list is built before base.Start runs, using the product just stored.
            SetPresetModeList();

            await base.Start(product);
        }

        public virtual void OnAppearing()
        {
            if (HaloProduct == null)
                return;

            HaloProduct.ReconnectingSettingsListener = this;
            HaloProduct.RemappableButtonSettingListener = this;
        }

        public virtual void OnDisappearing()
        {
            if (HaloProduct == null)
                return;

            HaloProduct.ReconnectingSettingsListener = null;
            HaloProduct.RemappableButtonSettingListener = null;
        }


        protected abstract List<REMAPPABLE_BUTTON_FUNCTION> AllRemappableButtonFunctions();

        protected abstract void OnPresetModeChanged(DUAL_MODE mode, Option<REMAPPABLE_BUTTON_FUNCTION> newOption);

        /// <summary>
        /// This returns null when no option's Type equals PresetMode.
        /// </summary>
        protected virtual Option<REMAPPABLE_BUTTON_FUNCTION> GetSelectedMode()
        {
            return PresetModeList.FirstOrDefault(s => s.Type == PresetMode);
        }

        protected virtual Option<REMAPPABLE_BUTTON_FUNCTION> CreateOption(REMAPPABLE_BUTTON_FUNCTION preset)
        {
            // Options are named for the DualMode in force when they are created, so the list must
            // be rebuilt after DualMode changes for the names to follow.
            var isXboxMode = DualMode.Equals(DUAL_MODE.XBOX);

            return new Option<REMAPPABLE_BUTTON_FUNCTION>()
            {
                Type = preset,
                Name = RENNONOR.Core.ViewModel.Utilities.Utilities.LocalizedName(preset, HaloProduct, isXboxMode)
            };
        }

        protected virtual void ConsoleCommand(bool refreshList)
        {
            IsConsoleClicked = true;
            IsPCClicked = false;

            // Passing false updates only the flags and leaves the current list in place.
            if (refreshList)
                SetPresetModeList();
        }

        protected virtual void PCCommand(bool refreshList)
        {
            IsPCClicked = true;
            IsConsoleClicked = false;

            // This is set before the rebuild so that CreateOption names the options for PC.
            DualMode = DUAL_MODE.PC;

            if (refreshList)
                SetPresetModeList();
        }

        public void ShowLoadingProcess()
        {
            Logger.T();
            ISTXPairing = true;
        }

        public void HideLoadingProcess()
        {
            Logger.T();
            ISTXPairing = false;
        }

        public virtual bool ISTXPairing
        {
            get
            {
                return _isTXPairing;
            }
            set
            {
                if (_isTXPairing == value)
                    return;

                _isTXPairing = value;
                OnPropertyChanged(nameof(ISTXPairing));
            }
        }

        public virtual string ConsoleText
        {
            get => String.Empty;
        }

        public virtual bool IsHaloX { get => throw new NotImplementedException("IsHaloX is not implemented at ModeHaloMobileViewModel"); }

        public ObservableCollection<Option<REMAPPABLE_BUTTON_FUNCTION>> PresetModeList
        {
            get => _presetModeList;
            // Unlike the other setters here, this one raises the notification even when the same
            // instance is assigned.
            set
            {
                _presetModeList = value;
                OnPropertyChanged(nameof(PresetModeList));
            }
        }

        public REMAPPABLE_BUTTON_FUNCTION PresetMode
        {
            get
            {
                return _presetMode;
            }
            set
            {
                if (_presetMode == value)
                    return;
                _presetMode = value;
                OnPropertyChanged(nameof(PresetMode));
            }
        }

        public Option<REMAPPABLE_BUTTON_FUNCTION> OptionMode
        {
            get
            {
                return _optionMode;
            }
            set
            {
                if (_optionMode == value)
                    return;
                _optionMode = value;
                OnPropertyChanged(nameof(OptionMode));
            }
        }

        public virtual DUAL_MODE DualMode
        {
            get => _dualMode;
            // No property-changed notification is raised, so bound views are not told about
            // DualMode changes.
            set
            {
                if (_dualMode == value)
                    return;

                _dualMode = value;
            }
        }

        public virtual bool IsConsoleClicked
        {
            get
            {
                return _isConsoleClicked;
            }
            set
            {
                if (_isConsoleClicked == value)
                    return;
                _isConsoleClicked = value;
                OnPropertyChanged(nameof(IsConsoleClicked));
            }
        }

        public virtual bool IsPCClicked
        {
            get
            {
                return _isPCClicked;
            }
            set
            {
                if (_isPCClicked == value)
                    return;
                _isPCClicked = value;
                OnPropertyChanged(nameof(IsPCClicked));
            }
        }

        public ICommand BackClickedCommand
        {
            // Each command is created on first access and then reused.
            get => _backClickedCommand ??= new Command(() =>
            {
                NavigateToPreviousScreen();
            });
        }

        public ICommand ConsoleClickedCommand
        {
            get => _consoleClickedCommand ??= new Command(() =>
            {
                ConsoleCommand(true);
            });
        }

        public ICommand PCClickedCommand
        {
            get => _pcClickedCommand ??= new Command(() =>
            {
                PCCommand(true);
            });
        }

        public ICommand PresetClickedCommand
        {
            // The command parameter is the tapped option, which goes to the option overload of
            // OnPresetModeChanged.
            get => _presetClickedCommand ??= new Command<Option<REMAPPABLE_BUTTON_FUNCTION>>((args) =>
            {
                OnPresetModeChanged(args);
            });
        }

        /// <summary>
        /// This overload only logs. The option overload calls it first.
        /// </summary>
        public void OnPresetModeChanged(REMAPPABLE_BUTTON_FUNCTION mode)
        {
            Logger.D($"OnPresetModeChanged: {mode}");
        }

        /// <summary>
        /// Selecting the current function does nothing. The old option is cleared before PresetMode
        /// changes, because GetSelectedMode looks up by PresetMode. If the old function is missing
        /// from the list, nothing is cleared. The derived hook then persists the new choice for the
        /// active DualMode.
        /// </summary>
        public void OnPresetModeChanged(Option<REMAPPABLE_BUTTON_FUNCTION> optionMode)
        {
            if (optionMode.Type == PresetMode)
                return;

            OnPresetModeChanged(optionMode.Type);

            var previousOption = GetSelectedMode();
            if (previousOption != null)
                previousOption.IsSelected = false;
            PresetMode = optionMode.Type;
            OptionMode = optionMode;

            var selectedOption = GetSelectedMode();
            selectedOption.IsSelected = true;

            // The list entry found by the new PresetMode is passed on, not the argument object.
            OnPresetModeChanged(DualMode, selectedOption);
        }

        public void OnPresetModeEdited(Option<REMAPPABLE_BUTTON_FUNCTION> optionMode)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The list is rebuilt in place, the last entry is marked, and the entry matching
        /// PresetMode is reselected. For example, with functions A, B, C and PresetMode B:
        /// C.IsLastItem is set, B.IsSelected is set, and OptionMode becomes B. If no entry matches,
        /// OptionMode and the flags stay as they were.
        /// </summary>
        public void SetPresetModeList()
        {
            if (HaloProduct == null)
                return;

            PresetModeList.Clear();

            AllRemappableButtonFunctions().ForEach((preset) =>
            {
                var option = CreateOption(preset);
                PresetModeList.Add(option);
                Logger.D($"Adding Preset: {preset} to ObservableColletion");
            });

            // This requires AllRemappableButtonFunctions to return at least one function.
            PresetModeList.Last().IsLastItem = true;

            var selectedMode = GetSelectedMode();

            if (selectedMode == null)
                return;

            selectedMode.IsSelected = true;

            OptionMode = selectedMode;
            PresetMode = OptionMode.Type;
        }

        /// <summary>
        /// Device reports are applied only when they name a different function and the TX state
        /// fits the chosen mode. In PC mode, the PC or DISCONNECTED states are accepted; in console
        /// mode, only PLAYSTATION is. For example, on the PC screen a report with state
        /// DISCONNECTED is applied, while on the console screen a report with state PC is ignored.
        /// </summary>
        public void OnRemappableButtonFunctionChanged(REMAPPABLE_BUTTON_FUNCTION funciton, TX_STATE state)
        {
            if (PresetMode != funciton)
            {
                Logger.D($"{funciton}/{state}");

                if (IsPCClicked)
                {
                    if (state == TX_STATE.PC || state == TX_STATE.DISCONNECTED)
                    {
                        SetRemappableButtonFunction(funciton);
                        return;
                    }
                }

                if (IsConsoleClicked && state == TX_STATE.PLAYSTATION)
                    SetRemappableButtonFunction(funciton);
            }
        }

        private void SetRemappableButtonFunction(REMAPPABLE_BUTTON_FUNCTION function)
        {
            // Only functions present in the current list can be applied. A match goes through
            // OnPresetModeChanged, so the derived hook also writes the reported function back for
            // the active DualMode.
            var preset = PresetModeList.FirstOrDefault(preset => preset.Type == function);

            if (preset == null || preset == OptionMode)
                return;

            OnPresetModeChanged(preset);
        }
    }
}
