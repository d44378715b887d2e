using System.Windows.Input;
using Xamarin.Forms;
using RENNONOR.Presentation.Mobile.TB.ViewModel.Dynamic.Viper;
using RENNONOR.Presentation.Mobile.TB.ViewModel.GamePresetViewModel.Viper;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.Dynamic3.Viper
{
    /// <summary>
    /// The third dynamic screen: the game/chat mix, the mic monitor and the game preset.
    /// </summary>
    public class Dynamic3ViperMobileViewModel : DynamicViperMobileViewModel
    {
        private string _gamePresetName = string.Empty;

        private ICommand _gamePresetClickedCommand;

        public Dynamic3ViperMobileViewModel()
        {
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            if (ViperProduct == null) return;

            // The preset may have been changed on its own screen.
            GamePresetName = Utilities.Utilities.SelectedGamePresetName(ViperProduct);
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

        public ICommand GamePresetClickedCommand => _gamePresetClickedCommand ?? (_gamePresetClickedCommand = new Command(() =>
            NavigateTo<GamePresetViperMobileViewModel>()));
    }
}
