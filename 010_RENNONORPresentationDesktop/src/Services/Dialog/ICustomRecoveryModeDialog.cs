/*
 * Recovery mode dialog built with a flag for whether it concerns the transmitter, plus a try-again
 * callback.
 */
using System;

namespace RENNONOR.Presentation.Desktop.Services.Dialog
{
    public interface ICustomRecoveryModeDialog : ICustomRecoveryModeDialogProperties, ICustomAlertDialogMethods
    {
        void BuildRecoveryModeDialog(bool isTransmitter, Action<bool> tryAgainAction, Action<bool> easterEggsAction = null);
    }
}
