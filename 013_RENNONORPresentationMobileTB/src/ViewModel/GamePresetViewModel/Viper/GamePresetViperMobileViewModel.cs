using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using RENNONOR.Core;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Listeners;
using RENNONOR.Core.Products.Viper;
using RENNONOR.Presentation.Mobile.TB.TB_Localization;
using RENNONOR.Presentation.Mobile.TB.ViewModel.CustomGamePresetViewModel.Viper;
using RENNONOR.Presentation.Mobile.ViewModel;
using RENNONOR.Presentation.Mobile.ViewModel.Utilities;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.GamePresetViewModel.Viper
{
    public class GamePresetViperMobileViewModel : MobileProductViewModel, IPresetSettingsListener<AUDIO_PRESET_MODE>
    {
        #region Commands and Properties

        private Option<AUDIO_PRESET_MODE> _optionMode;
        public AUDIO_PRESET_MODE PresetMode { get; set; }

        public Option<AUDIO_PRESET_MODE> OptionMode
        {
            get => _optionMode;
            set
            {
                _optionMode = value;
                OnPropertyChanged(nameof(OptionMode));
            }
        }

        private ObservableCollection<Option<AUDIO_PRESET_MODE>> _gamePresetList;

        public ObservableCollection<Option<AUDIO_PRESET_MODE>> PresetModeList
        {
            get => _gamePresetList;
            set
            {
                _gamePresetList = value;
                OnPropertyChanged(nameof(PresetModeList));
            }
        }

        private ICommand _presetClickedCommand;

        public ICommand PresetClickedCommand =>
            _presetClickedCommand ?? (_presetClickedCommand =
                new Command<Option<AUDIO_PRESET_MODE>>(args =>
                {
                    OnPresetModeChanged(args);
                }));


        private ICommand _presetDeletedCommand;

        public ICommand PresetDeletedCommand =>
            _presetDeletedCommand ?? (_presetDeletedCommand =
                new Command<Option<AUDIO_PRESET_MODE>>(args =>
                {
                    OnPresetModeEdited(args);
                }));


        private ICommand _backClickedCommand;

        public ICommand BackClickedCommand =>
            _backClickedCommand ?? (_backClickedCommand = new Command(() =>
                {
                    NavigateToPreviousScreen();
                })
            );

        private ICommand _newPresetCommand;

        public ICommand NewPresetCommand =>
            _newPresetCommand ?? (_newPresetCommand = new Command(() =>
                {
                    NewPresetClicked();
                })
            );

        private ViperProduct ViperProduct { get; set; }
        private AudioPreset GamePresetMode { get; set; }


        #endregion Commands and Properties

        public GamePresetViperMobileViewModel()
        {
            PresetModeList = new ObservableCollection<Option<AUDIO_PRESET_MODE>>();
        }

        public override async Task Start(Product product)
        {
            ViperProduct = product as ViperProduct;
            await base.Start(product);
        }

        private Option<AUDIO_PRESET_MODE> GetSelectedGamePreset()
        {
            try
            {
                if (GamePresetMode == null)
                {
                    return null;
                }

                if (GamePresetMode.CustomEQ == null)
                {
                    return PresetModeList.FirstOrDefault(gopt => gopt.Type == GamePresetMode.Mode && !gopt.IsTitle);
                }

                return PresetModeList.FirstOrDefault(gopt =>
                    gopt.Id == GamePresetMode.CustomEQ.NameKey && !gopt.IsTitle);
            }
            catch (NullReferenceException)
            {
                return null;
            }
        }

        private AudioPreset GetAudioPreset()
        {
            if (ViperProduct == null)
            {
                return null;
            }

            if (OptionMode == null)
            {
                return null;
            }
			
            var gamePresets = ViperProduct.AllGamePresets;
			
            if (OptionMode.Type == AUDIO_PRESET_MODE.CUSTOM_EQ)
            {
                foreach (var audioPreset in gamePresets)
                {
                    if (audioPreset.CustomEQ != null && audioPreset.CustomEQ.NameKey == OptionMode.Id)
                    {
                        return audioPreset;
                    }
                }
            }
            return gamePresets.FirstOrDefault(gp => gp.Mode == OptionMode.Type);
        }

        private AudioPreset GetAudioPreset(byte id)
        {
            foreach (var preset in ViperProduct.AllGamePresets)
            {
                if (preset.CustomEQ != null && preset.CustomEQ.NameKey == id)
                {
                    return preset;
                }
            }
            return null;
        }
			
        private void NewPresetClicked()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                ViperProduct.StartCustomEQGamePresetCreationTransaction();
                await MobileNavigation.NavigateToAsync<CustomGamePresetViperMobileViewModel, Product>(ViperProduct, false);
            });
        }

        private void AddGamePresetsAndTitle(List<AudioPreset> allGamePresets)
        {
            PresetModeList.Add(CreateTitleCell(Localized.Standard));
			
            foreach (var preset in allGamePresets)
            {
                var gameOption = CreateGameOption(preset);
                Logger.D($"Preset: {preset}");
                PresetModeList.Add(gameOption);
            }
            PresetModeList.LastOrDefault(x => !x.CanBeDeleted).IsLastItem = true;
        }

        private void AddGamePresets(List<AudioPreset> allGamePresets)
        {
            foreach (var preset in allGamePresets)
            {
                var gameOption = CreateGameOption(preset);
                if (!PresetModeList.Contains(gameOption))
                {
                    PresetModeList.Add(gameOption);
                    break;
                }
            }
        }

        private void RemoveLastDeleteGamePreset(List<AudioPreset> allGamePresets)
        {
            foreach (var gamePreset in PresetModeList)
            {
                if (gamePreset.Type == AUDIO_PRESET_MODE.CUSTOM_EQ)
                {
                    if (allGamePresets.FirstOrDefault(gp =>
                            gp.Mode == AUDIO_PRESET_MODE.CUSTOM_EQ && gp.CustomEQ.NameKey == gamePreset.Id) == null)
                    {
                        PresetModeList.Remove(gamePreset);
                        break;
                    }
                }
            }
        }

        private void AddRemoveCustomEQTitleCell(List<AudioPreset> allGamePresets)
        {
            if (allGamePresets.Any(x => x.Mode == AUDIO_PRESET_MODE.CUSTOM_EQ))
            {
                PresetModeList.Where(x => x.IsLastItem && x.CanBeDeleted).All(x => x.IsLastItem = false);
                PresetModeList.LastOrDefault().IsLastItem = true;

                if (PresetModeList.Count(x => x.IsTitle) == 2) return;
                var firstDeletable = PresetModeList.FirstOrDefault(x => x.CanBeDeleted);
                if (firstDeletable == null) return;
                var indexOfFirstDeletable = PresetModeList.IndexOf(firstDeletable);
                PresetModeList.Insert(indexOfFirstDeletable, CreateTitleCell("Custom EQ"));
            }
            else
            {
                var lastOption = PresetModeList.LastOrDefault();
                if (!lastOption.IsTitle) return;
                PresetModeList.Remove(lastOption);
            }
        }

        private Option<AUDIO_PRESET_MODE> CreateTitleCell(string name)
        {
            return new Option<AUDIO_PRESET_MODE>
            {
                Type = AUDIO_PRESET_MODE.OFF,
                IsTitle = true,
                CanBeDeleted = false,
                Name = name
            };
        }


        public void SetPresetModeList()
        {
            if (ViperProduct == null)
            {
                return;
            }

            var gamePresets = ViperProduct.AllGamePresets;

            if (PresetModeList.Count == 0)
            {
                AddGamePresetsAndTitle(gamePresets);
            }
            else
            {
                if (OptionMode != null)
                {
                    OptionMode.IsSelected = false;
                }
                AddGamePresets(gamePresets);
                RemoveLastDeleteGamePreset(gamePresets);
            }
			
            AddRemoveCustomEQTitleCell(gamePresets);
			
            GamePresetMode = ViperProduct.GamePreset;

            var selectedGamePreset = GetSelectedGamePreset();
			
            if (selectedGamePreset == null)
            {
                return;
            }

            selectedGamePreset.IsSelected = true;
            OptionMode = selectedGamePreset;
            PresetMode = OptionMode.Type;
            OptionMode.IsSelected = true;
        }

        private Option<AUDIO_PRESET_MODE> CreateGameOption(AudioPreset preset)
        {
            return new Option<AUDIO_PRESET_MODE>
            {
                Type = preset.Mode,
                CanBeDeleted = preset.Mode == AUDIO_PRESET_MODE.CUSTOM_EQ,
                Name = preset.Mode == AUDIO_PRESET_MODE.CUSTOM_EQ
                    ? preset.CustomEQ.Name
                    : Utilities.Utilities.LocalizedName(preset.Mode),
                Id = preset.Mode == AUDIO_PRESET_MODE.CUSTOM_EQ ? preset.CustomEQ.NameKey : (byte)0
            };
        }

        public void OnPresetModeChanged(AUDIO_PRESET_MODE mode)
        {
            Logger.D($"OnGamePresetModeChanged: {mode}");
        }

        public void OnPresetModeChanged(Option<AUDIO_PRESET_MODE> mode)
        {
            OnPresetModeChanged(mode.Type);

            if (OptionMode == null)
            {
                OptionMode = mode;
            }

            OptionMode.IsSelected = false;
            OptionMode = mode;
            PresetMode = OptionMode.Type;
            OptionMode.IsSelected = true;
            GamePresetMode = GetAudioPreset();
            ViperProduct.GamePreset = GamePresetMode;
        }

        public void OnPresetModeEdited(Option<AUDIO_PRESET_MODE> mode)
        {
            Logger.D("OnGamePresetModeDeleted: " + mode.Name);
            ViperProduct.RemoveCustomEQGamePreset(GetAudioPreset(mode.Id));

            if (OptionMode != null && OptionMode.Id == mode.Id)
            {
                OptionMode = null;
            }

            SetPresetModeList();
        }
    }
}
