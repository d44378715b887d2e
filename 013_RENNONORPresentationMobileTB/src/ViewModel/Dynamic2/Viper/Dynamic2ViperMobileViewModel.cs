using System.Windows.Input;
using Xamarin.Forms;
using RENNONOR.Core;
using RENNONOR.Presentation.Mobile.TB.ViewModel.Dynamic.Viper;
using RENNONOR.Presentation.Mobile.TB.ViewModel.StreamPreset.Viper;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.Dynamic2.Viper
{
    /// <summary>
    /// The second dynamic screen, for streaming: the game/chat mix, the mic monitor, the stream out
    /// mic and game levels and the stream preset.
    /// </summary>
    public class Dynamic2ViperMobileViewModel : DynamicViperMobileViewModel
    {
        private float _streamOutGameLevel;
        private float _streamOutMicLevel;
        private string _streamPresetName = string.Empty;

        private ICommand _streamPresetClickedCommand;

        public Dynamic2ViperMobileViewModel()
        {
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            if (ViperProduct == null) return;

            OnStreamOutGameLevelChanged(ViperProduct.StreamOutGameLevel);
            OnStreamOutMicLevelChanged(ViperProduct.StreamOutMicLevel);
            // The preset may have been changed on its own screen.
            StreamPresetName = Utilities.Utilities.SelectedStreamPresetName(ViperProduct);
        }

        public override void OnStreamOutGameLevelChanged(float level)
        {
            Logger.D($"level: {level}");
            StreamOutGameLevel = level;
        }

        public override void OnStreamOutMicLevelChanged(float level)
        {
            Logger.D($"level: {level}");
            StreamOutMicLevel = level;
        }

        public float StreamOutGameLevel
        {
            get => _streamOutGameLevel;
            set
            {
                if (_streamOutGameLevel == value) return;
                _streamOutGameLevel = value;
                OnPropertyChanged(nameof(StreamOutGameLevel));

                if (ViperProduct == null || ViperProduct.StreamOutGameLevel == value) return;
                ViperProduct.StreamOutGameLevel = value;
            }
        }

        public float StreamOutMicLevel
        {
            get => _streamOutMicLevel;
            set
            {
                if (_streamOutMicLevel == value) return;
                _streamOutMicLevel = value;
                OnPropertyChanged(nameof(StreamOutMicLevel));

                if (ViperProduct == null || ViperProduct.StreamOutMicLevel == value) return;
                ViperProduct.StreamOutMicLevel = value;
            }
        }

        public string StreamPresetName
        {
            get => _streamPresetName;
            set
            {
                _streamPresetName = value;
                OnPropertyChanged(nameof(StreamPresetName));
            }
        }

        public ICommand StreamPresetClickedCommand => _streamPresetClickedCommand ?? (_streamPresetClickedCommand = new Command(() =>
            NavigateTo<StreamPresetViperMobileViewModel>()));
    }
}
