using System.Windows.Input;
using Xamarin.Forms;
using RENNONOR.Core;
using RENNONOR.Presentation.Mobile.TB.ViewModel.Dynamic.Viper;
using RENNONOR.Presentation.Mobile.TB.ViewModel.GamePresetViewModel.Viper;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.Dynamic1.Viper
{
    /// <summary>
    /// The first dynamic screen: Superhuman Hearing (a large on/off button), the game/chat mix, the
    /// mic monitor, chat boost and the game preset.
    /// </summary>
    public class Dynamic1ViperMobileViewModel : DynamicViperMobileViewModel
    {
        private bool _isSuperhumanHearingEnabled;
        private bool _isChatBoostEnabled;
        private string _gamePresetName = string.Empty;

        private ICommand _superhumanHearingClicked;
        private ICommand _gamePresetClickedCommand;

        public Dynamic1ViperMobileViewModel()
        {
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            if (ViperProduct == null) return;

            OnSHHEnabledChanged(ViperProduct.SHHEnabled);
            OnChatBoostEnabledChanged(ViperProduct.ChatBoostEnabled);
            // The preset may have been changed on its own screen.
            GamePresetName = Utilities.Utilities.SelectedGamePresetName(ViperProduct);
        }

        public override void OnSHHEnabledChanged(bool enabled)
        {
            Logger.D($"enabled: {enabled}");
            IsSuperhumanHearingEnabled = enabled;
        }

        public override void OnChatBoostEnabledChanged(bool enabled)
        {
            Logger.D($"enabled: {enabled}");
            IsChatBoostEnabled = enabled;
        }

        public bool IsSuperhumanHearingEnabled
        {
            get => _isSuperhumanHearingEnabled;
            set
            {
                if (_isSuperhumanHearingEnabled == value) return;
                _isSuperhumanHearingEnabled = value;
                OnPropertyChanged(nameof(IsSuperhumanHearingEnabled));

                if (ViperProduct == null || ViperProduct.SHHEnabled == value) return;
                ViperProduct.SHHEnabled = value;
            }
        }

        public bool IsChatBoostEnabled
        {
            get => _isChatBoostEnabled;
            set
            {
                if (_isChatBoostEnabled == value) return;
                _isChatBoostEnabled = value;
                OnPropertyChanged(nameof(IsChatBoostEnabled));

                if (ViperProduct == null || ViperProduct.ChatBoostEnabled == value) return;
                ViperProduct.ChatBoostEnabled = value;
            }
        }

        public string GamePresetName
        {
            get => _gamePresetName;
            set
            {
                _gamePresetName = value;
                OnPropertyChanged(nameof(GamePresetName));
            }
        }

        /// <summary>
        /// The Superhuman Hearing button switches it on or off.
        /// </summary>
        public ICommand SuperhumanHearingClicked => _superhumanHearingClicked ?? (_superhumanHearingClicked = new Command(() =>
            IsSuperhumanHearingEnabled = !IsSuperhumanHearingEnabled));

        public ICommand GamePresetClickedCommand => _gamePresetClickedCommand ?? (_gamePresetClickedCommand = new Command(() =>
            NavigateTo<GamePresetViperMobileViewModel>()));
    }
}
