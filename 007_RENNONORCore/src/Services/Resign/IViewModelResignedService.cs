/*
 * Reacts to a resigned view model for a product, with optional firmware priority and release
 * notes, and navigates to pairing or firmware update.
 */
using System.Threading.Tasks;
using RENNONOR.Core.Products;

namespace RENNONOR.Core.Services.Resign
{
    public interface IViewModelResignedService
    {
        void OnViewModelResigned(Product product, FW_RELEASE_PRIORITY? softwarePriority, ReleaseNotes softwareReleaseNotes);

        Task NavigateToPairingGuide();

        void NavigateToFirmwareUpdate(Product product);
    }
}
