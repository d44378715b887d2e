using RENNONOR.Presentation.Desktop.Interfaces;

namespace RENNONOR.Presentation.Desktop.ViewModel.CustomizeViewModel.HaloP
{
    /// <summary>
    /// Customize tab for the Halo P; its wheel and button actions get the Halo P flag from the
    /// home view model, and the lists come from the HaloPProduct.
    /// </summary>
    public class CustomizeHaloPViewModel : CustomizeHaloViewModel, ILifecycleObject
    {
    }
}
