/*
 * Alert dialog built from a title, subtitle, description, image and one button whose callback
 * receives a bool, plus a visibility flag.
 */
using System;

namespace RENNONOR.Presentation.Desktop.Services.Dialog
{
    public interface IAlertCustomDialog : ICustomAlertDialogMethods
    {
        bool IsAlertCustomDialogVisible { get; set; }

        void BuildAlertCustomDialog(string title, string subtitle, string description, string imageSource, string buttonText, Action<bool> updateAction, Action<bool> easterEggsAction = null);
    }
}
