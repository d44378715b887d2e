/*
 * Pairing guide dialog: a close callback, an optional extra callback and a visibility flag.
 */
using System;

namespace RENNONOR.Presentation.Desktop.Services.Dialog
{
    public interface ICustomPairingGuideDialog : ICustomAlertDialogMethods
    {
        bool IsPairingGuideDialogVisible { get; set; }

        void BuildPairingGuideDialog(Action<bool> closeAction, Action<bool> easterEggsAction = null);
    }
}
