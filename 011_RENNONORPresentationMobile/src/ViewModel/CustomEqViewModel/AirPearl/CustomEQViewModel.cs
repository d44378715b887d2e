using System.Windows.Input;
using Xamarin.Forms;
using RENNONOR.Core.Locator;
using RENNONOR.Presentation.Mobile.Localization;
using RENNONOR.Presentation.Mobile.Services.Dialog;

namespace RENNONOR.Presentation.Mobile.ViewModel.CustomEqViewModel.AirPearl
{
    /// <summary>
    /// The custom EQ editor reached from the equalizer: the user names the preset (edit button)
    /// and saves it, which the equalizer hears as MESSAGING_SAVE_EQ (it counts saves for the rating
    /// prompt), or cancels. Either way the editor closes.
    /// </summary>
    public class CustomEQViewModel : MobileBaseViewModel
    {
        public const string MESSAGING_SAVE_EQ = "MESSAGING_SAVE_EQ";

        private string _name = string.Empty;
        private ICommand _saveClickedCommand;
        private ICommand _showAlertClickedCommand;
        private ICommand _backClickedCommand;

        public CustomEQViewModel()
        {
        }

        /// <summary>
        /// The preset's name once the user has given one, else the screen's name.
        /// </summary>
        public string Title => (string.IsNullOrEmpty(Name) ? Localized.CustomEQ : Name).ToUpper();

        public string Name
        {
            get => _name;
            set
            {
                _name = value ?? string.Empty;
                OnPropertyChanged(nameof(Name));
                OnPropertyChanged(nameof(Title));
            }
        }

        /// <summary>
        /// The name row is shown while a preset is being made.
        /// </summary>
        public bool IsEditVisible => true;

        public ICommand SaveClickedCommand => _saveClickedCommand ?? (_saveClickedCommand = new Command(() =>
        {
            MessagingCenter.Send(this, MESSAGING_SAVE_EQ, MESSAGING_SAVE_EQ);
            NavigateToPreviousScreen();
        }));

        public ICommand ShowAlertClickedCommand => _showAlertClickedCommand ?? (_showAlertClickedCommand = new Command(() =>
        {
            if (CustomAlertDialogs == null)
            {
                CustomAlertDialogs = RENNONORLocator.Instance.Resolve<ICustomAlertDialog>();
            }
            // The name comes back from the dialog only when the user saves it.
            if (CustomAlertDialogs.BuildCustomPresetDialog(Localized.PersonalizeYourCustomPreset, Name, Localized.NewPresetName,
                    Localized.Save, Localized.Cancel, result => { if (result.Item1) Name = result.Item2; }))
            {
                CustomAlertDialogs.Show();
            }
        }));

        public ICommand BackClickedCommand => _backClickedCommand ?? (_backClickedCommand = new Command(NavigateToPreviousScreen));
    }
}
