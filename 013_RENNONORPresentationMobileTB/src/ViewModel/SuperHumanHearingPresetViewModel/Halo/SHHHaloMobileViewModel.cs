using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using RENNONOR.Core;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Halo;
using static RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;
using RENNONOR.Core.Products.Halo.Listeners;
using RENNONOR.Core.Products.Listeners;
using RENNONOR.Core.ViewModel.Utilities;
using RENNONOR.Presentation.Mobile.TB.TB_Localization;
using RENNONOR.Presentation.Mobile.ViewModel;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.SuperHumanHearingPresetViewModel.Halo
{
    public class SHHHaloMobileViewModel : MobileProductViewModel, IPresetSettingsListener<SHH_PRESET>, IReconnectingSettingsListener, IHaloSHHPresetSettingListener
    {
        private bool _isTXPairing;
        private SHH_PRESET _presetMode;
        private Option<SHH_PRESET> _optionMode;
        private ObservableCollection<Option<SHH_PRESET>> _presetModeList;
        private ICommand _backClickedCommand;
        private ICommand _presetClickedCommand;

        protected HaloProduct HaloProduct { get; set; }

        public SHHHaloMobileViewModel()
        {
            PresetModeList = new ObservableCollection<Option<SHH_PRESET>>();
        }

        public override async Task Start(Product product)
        {
            HaloProduct = product as HaloProduct;
            PresetMode = HaloProduct.SHHPreset;
            SetPresetModeList();
            await base.Start(product);
        }

        public virtual void OnAppearing()
        {
            if (HaloProduct == null)
            {
                return;
            }
            HaloProduct.ReconnectingSettingsListener = this;
            HaloProduct.SHHPresetSettingListener = this;
            if (HaloProduct == null || !PresetModeList.Any())
            {
                return;
            }
            OnSHHPresetChanged(HaloProduct.SHHPreset);
        }

        public virtual void OnDisappearing()
        {
            if (HaloProduct == null)
            {
                return;
            }
            HaloProduct.ReconnectingSettingsListener = null;
            HaloProduct.SHHPresetSettingListener = null;
        }

        void AddSHHPresets(List<SHH_PRESET> allSHHPresets)
        {
            allSHHPresets.ForEach(preset =>
            {
                var presetOption = CreateSHHPresetOption(preset);
                presetOption.IsSelected = presetOption.Type == PresetMode;
                Logger.D($"SHHPresetMode: {preset}");
                PresetModeList.Add(presetOption);
            });
        }

        Option<SHH_PRESET> CreateSHHPresetOption(SHH_PRESET shhPreset)
        {
            return new Option<SHH_PRESET>
            {
                Type = shhPreset,
                CanBeDeleted = false,
                CanBeEdited = false,
                Name = shhPreset.LocalizedName(),
                Id = (byte)shhPreset
            };
        }

        Option<SHH_PRESET> CreateSubTitleCell(string name)
        {
            return new Option<SHH_PRESET>
            {
                Type = SHH_PRESET.OFF,
                IsTitle = false,
                IsSubtitle = true,
                CanBeDeleted = false,
                IsSelected = false,
                Name = name,
                Id = 0
            };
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
            get => _isTXPairing;
            set
            {
                if (_isTXPairing == value)
                {
                    return;
                }

                _isTXPairing = value;
                OnPropertyChanged(nameof(ISTXPairing));
            }
        }

        public void OnPresetModeChanged(SHH_PRESET mode)
        {
            Logger.D($"OnSHHPresetModeChanged: {mode}");
        }

        public virtual void OnPresetModeChanged(Option<SHH_PRESET> mode)
        {
            OnPresetModeChanged(mode.Type);
            if (OptionMode == null)
            {
                OptionMode = mode;
            }
            PresetModeList.ForEach(shhPreset =>
            {
                shhPreset.IsSelected = false;
            });
            OptionMode.IsSelected = false;
            OptionMode = mode;
            PresetMode = OptionMode.Type;
            OptionMode.IsSelected = true;
            HaloProduct.SHHPreset = mode.Type;
        }

        public void OnPresetModeEdited(Option<SHH_PRESET> mode)
        {
        }

        public void SetPresetModeList()
        {
            if (HaloProduct == null)
            {
                return;
            }
            if (PresetModeList.Count == 0)
            {
                PresetModeList.Add(CreateSubTitleCell(Localized.Select));
                AddSHHPresets(HaloProduct.AllSHHPresets);
            }
        }

        public SHH_PRESET PresetMode
        {
            get => _presetMode;
            set
            {
                if (_presetMode == value)
                {
                    return;
                }
                _presetMode = value;
            }
        }

        public Option<SHH_PRESET> OptionMode
        {
            get => _optionMode;
            set
            {
                if (_optionMode == value)
                {
                    return;
                }
                _optionMode = value;
                OnPropertyChanged(nameof(OptionMode));
            }
        }

        public ObservableCollection<Option<SHH_PRESET>> PresetModeList
        {
            get => _presetModeList;
            set
            {
                _presetModeList = value;
                OnPropertyChanged(nameof(PresetModeList));
            }
        }

        public void OnSHHPresetChanged(SHH_PRESET shh)
        {
            var selectedPreset = PresetModeList.FirstOrDefault(option => option.IsSelected);
            if (shh == PresetMode && selectedPreset?.Id == ((int)shh))
            {
                return;
            }

            Logger.D($" {shh}");
            var preset = PresetModeList.FirstOrDefault(option => option.Type == shh && !option.IsSubtitle && !option.IsTitle);
            if (preset == null || preset == OptionMode)
            {
                return;
            }
            OnPresetModeChanged(preset);
        }

        public ICommand BackClickedCommand => _backClickedCommand ??
                                              (_backClickedCommand = new Command(() => { MobileNavigation.GoBack(); }));

        public ICommand PresetClickedCommand => _presetClickedCommand ??
                                                (_presetClickedCommand = new Command<Option<SHH_PRESET>>(
                                                     args =>
                                                     {
                                                         OnPresetModeChanged(args);
                                                     }));
    }
}
