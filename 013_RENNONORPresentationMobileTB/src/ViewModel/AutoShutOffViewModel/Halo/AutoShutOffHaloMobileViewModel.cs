using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using RENNONOR.Core;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Halo;
using RENNONOR.Core.Products.Halo.Listeners;
using RENNONOR.Core.Products.Listeners;
using static RENNONOR.Core.ViewModel.HaloViewModel.Types;
using RENNONOR.Core.ViewModel.Utilities;
using RENNONOR.Presentation.Mobile.ViewModel;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.AutoShutOffViewModel.Halo {
    public class AutoShutOffHaloMobileViewModel: MobileProductViewModel,
        IPresetSettingsListener<AUTO_SHUTOFF_TIME>, IReconnectingSettingsListener,
        IHaloAutoShutOffSettingListener
    {

        protected HaloProduct HaloProduct { get; set; }
        
        public AutoShutOffHaloMobileViewModel() {
            PresetModeList = new ObservableCollection<Option<AUTO_SHUTOFF_TIME>>();
        }
        
        public override async Task Start(Product product) {
            HaloProduct = product as HaloProduct;
            PresetMode = (AUTO_SHUTOFF_TIME) HaloProduct.AutoShutoffTime;
            SetPresetModeList();
            await base.Start(product);
        }

        public virtual void OnAppearing() {
            if (HaloProduct == null) {
                return;
            }
            HaloProduct.ReconnectingSettingsListener = this;
            HaloProduct.AutoShutOffSettingListener = this;
            if (PresetModeList == null || !PresetModeList.Any()) {
                return;
            }
            OnAutoShutoffTimeChanged(HaloProduct.AutoShutoffTime);
        }
        
        public virtual void OnDisappearing() {
            if (HaloProduct == null) {
                return;
            }
            HaloProduct.ReconnectingSettingsListener = null;
            HaloProduct.AutoShutOffSettingListener = null;
        }
        
        private void AddAutoShutOffTimes(List<AUTO_SHUTOFF_TIME> allAutoShutOffTimes) {
            allAutoShutOffTimes.ForEach(autoShutOffTime => {
                var autoShutOffOption = CreateAutoShutOffOption(autoShutOffTime);
                autoShutOffOption.IsSelected = autoShutOffOption.Type == PresetMode;
                Logger.D($"AutoShutOffTime: {autoShutOffTime}");
                PresetModeList.Add(autoShutOffOption);
            });
            PresetModeList[PresetModeList.Count-1].IsLastItem = true;            
        }
        
        private Option<AUTO_SHUTOFF_TIME> CreateAutoShutOffOption(AUTO_SHUTOFF_TIME autoShutOffTime) {
            return new Option<AUTO_SHUTOFF_TIME> {
                Type = autoShutOffTime,
                CanBeDeleted = false,
                CanBeEdited = false,
                Name = RENNONOR.Core.ViewModel.Utilities.Utilities.LocalizedName(autoShutOffTime),
                Id = (byte) autoShutOffTime
            };
        }
        
        public void ShowLoadingProcess() {
            Logger.T("");
            ISTXPairing = true;
        }

        public void HideLoadingProcess() {
            Logger.T("");
            ISTXPairing = false;
        }

        private bool _isTXPairing;
        public virtual bool ISTXPairing {
            get => _isTXPairing;
            set {
                if (_isTXPairing == value) {
                    return;
                }
                _isTXPairing = value;
                OnPropertyChanged(nameof(ISTXPairing));
            }
        }

        private AUTO_SHUTOFF_TIME _presetMode;
        
        public virtual void OnPresetModeChanged(AUTO_SHUTOFF_TIME mode) {
            Logger.D($"OnAutoShutOffModeChanged: {mode}");
        }

        private Option<AUTO_SHUTOFF_TIME> _optionMode;
        public virtual void OnPresetModeChanged(Option<AUTO_SHUTOFF_TIME> mode) {
            OnPresetModeChanged(mode.Type);
            if (OptionMode == null) {
                OptionMode = mode;
            }
            PresetModeList.ForEach(ussTime => {
                ussTime.IsSelected = false;
            });
            OptionMode = mode;
            PresetMode = mode.Type;
            OptionMode.IsSelected = true;
            
            HaloProduct.AutoShutoffTime = (byte) mode.Type;
        }

        public virtual void OnPresetModeEdited(Option<AUTO_SHUTOFF_TIME> mode) {
        }

        public virtual void SetPresetModeList() {
            if (HaloProduct == null) {
                return;
            }
            if (PresetModeList.Count == 0) {
                AddAutoShutOffTimes(RENNONOR.Core.ViewModel.Utilities.Utilities.AllAutoShutOffPresets);
            }
        }
        
        
        private ObservableCollection<Option<AUTO_SHUTOFF_TIME>> _presetModeList;
        
        public AUTO_SHUTOFF_TIME PresetMode {
            get => _presetMode;
            set {
                if (_presetMode == value) {
                    return;
                }
                _presetMode = value;
            }
        }
        
        public Option<AUTO_SHUTOFF_TIME> OptionMode {
            get => _optionMode;
            set {
                if (_optionMode == value) {
                    return;
                }
                _optionMode = value;
                OnPropertyChanged(nameof(OptionMode));
            }
        }

        public ObservableCollection<Option<AUTO_SHUTOFF_TIME>> PresetModeList {
            get => _presetModeList;
            set {
                _presetModeList = value;
                OnPropertyChanged(nameof(PresetModeList));
            }
        }

        public void OnAutoShutoffTimeChanged(byte time) {
            var currentSelection = PresetModeList.FirstOrDefault(preset => preset.IsSelected);
            if (time != (int) PresetMode || currentSelection?.Id != time) {
                Logger.D($" {time}");
                var currentMode = PresetModeList.FirstOrDefault(preset =>
                    (int) preset.Type == time);
                if (currentMode != null && currentMode != OptionMode) {
                    OnPresetModeChanged(currentMode);                    
                }

            }
        }
        
        
        private ICommand _backClickedCommand;
        public ICommand BackClickedCommand {
            get {
                return _backClickedCommand ??= new Command(() => {
                    MobileNavigation.GoBack();
                });
            }
        }
        
        private ICommand _presetClickedCommand;
        public ICommand PresetClickedCommand {
            get {
                return _presetClickedCommand ??= new Command<Option<AUTO_SHUTOFF_TIME>>((args) => {
                    OnPresetModeChanged(args);
                });
            }
        }
    }
}
