using System.Windows.Input;
using Xamarin.Forms;
using RENNONOR.Presentation.Mobile.Localization;

namespace RENNONOR.Presentation.Mobile.ViewModel.CaseBatteryViewModel.AirPearl
{
    /// <summary>
    /// Explains the charging case's battery LEDs; the screen's rows are fixed text.
    /// </summary>
    public class CaseBatteryViewModel : MobileBaseViewModel
    {
        private ICommand _backClickedCommand;

        public CaseBatteryViewModel()
        {
        }

        public string Title => Localized.CaseLedBattery.ToUpper();

        public ICommand BackClickedCommand => _backClickedCommand ?? (_backClickedCommand = new Command(NavigateToPreviousScreen));
    }
}
