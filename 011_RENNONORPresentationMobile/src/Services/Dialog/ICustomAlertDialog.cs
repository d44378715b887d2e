using System;

namespace RENNONOR.Presentation.Mobile.Services.Dialog
{
    /// <summary>
    /// The app's one alert popup: a Build call sets it up, Show pushes it over the current page.
    /// </summary>
    public interface ICustomAlertDialog
    {
        bool BuildFWUpdateDialog(string title, string body, Action<bool> cancelAction, Action<bool> okAction);

        bool BuildShakeLogDialog(string title, string body, string okText, string cancelText, Action<bool> cancelAction, Action<(bool, string)> okAction);

        bool BuildCustomPresetDialog(string title, string entryText, string entryPlaceholder, string okText, string cancelText, Action<(bool, string)> okAction, Action<bool> cancelAction = null);

        bool BuildEnjoyAppDialog(Action<bool> okAction, Action<bool> cancelAction);

        bool BuildSimpleDialog(string title, string body, string okText, bool isPrimaryAction = true, Action<bool> bodyAction = null, Action<bool> okAction = null);

        bool BuildSimpleDialog(string title, string body, string okText, string cancelText, Action<bool> okAction, Action<bool> cancelAction, Action<bool> backButtonBehavior = null);

        bool BuildSwitchAlertDialog(string title, string body, string checkboxText, string okText, string cancelText, Action<bool> okAction, Action<bool> cancelAction);

        bool ClearAlertDialogActions();

        /// <summary>
        /// Asks the store for the in-app review and records that the user rated the app.
        /// </summary>
        void RateAppDialog();

        void Show();

        /// <summary>
        /// True while the alert is shown.
        /// </summary>
        bool IsVisible();
    }
}
