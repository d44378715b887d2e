using RENNONOR.Presentation.Mobile.ViewModel;

namespace RENNONOR.Presentation.Mobile.Evvezo.ViewModel.PairingGuide
{
    /// <summary>
    /// The Evvezo pairing guide, pushed by ViewModelResignedManager.NavigateToPairingGuide; the
    /// user leaves it with the back button.
    /// </summary>
    public class PairingGuideViewModel : MobileBaseViewModel
    {
    }
}
