/*
 * Visibility and transmitter flag for the recovery mode dialog.
 */
namespace RENNONOR.Presentation.Desktop.Services.Dialog
{
    public interface ICustomRecoveryModeDialogProperties
    {
        bool IsRecoveryModeDialogVisible { get; set; }
        bool IsTransmitter { get; set; }
    }
}
