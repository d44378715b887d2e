/*
 * Show, close and clear operations shared by the dialog contracts here, plus a settable bool
 * callback for showing.
 */
using System;

namespace RENNONOR.Presentation.Desktop.Services.Dialog
{
    public interface ICustomAlertDialogMethods
    {
        Action<bool> ShowAction { get; set; }
        void Show();
        void Close();
        void Clear();
    }
}
