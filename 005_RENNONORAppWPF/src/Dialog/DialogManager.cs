/*
 * Shows a Yes/No warning message box and returns true only when the user picks Yes;
 * MessageBox.Show takes the body before the title.
 */
#region Usings

using System.Windows;
using RENNONOR.Core;
using RENNONOR.Presentation.Desktop.Services.Dialog;

#endregion

namespace RENNONOR.App.WPF.Dialog
{
    public class DialogManager : IMessageBox
    {
        #region Methods

        public bool ShowMessageBoxResult(string title, string body)
        {
            return MessageBox.Show(body, title, MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes;
        }

        #endregion
    }
}
