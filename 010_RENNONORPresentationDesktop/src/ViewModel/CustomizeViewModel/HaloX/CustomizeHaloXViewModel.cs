using RENNONOR.Presentation.Desktop.Interfaces;

namespace RENNONOR.Presentation.Desktop.ViewModel.CustomizeViewModel.HaloX
{
    /// <summary>
    /// Customize tab for the Halo X; its wheel and button actions get the Halo X flag from the
    /// home view model, and the lists come from the HaloXProduct.
    /// </summary>
    public class CustomizeHaloXViewModel : CustomizeHaloViewModel, ILifecycleObject
    {
    }
}
