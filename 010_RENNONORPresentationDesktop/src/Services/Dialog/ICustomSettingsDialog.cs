/*
 * Settings dialog built in one call from the RX and TX version strings, the tooltip and
 * new-version flags, and one bool callback per button.
 */
using System;

namespace RENNONOR.Presentation.Desktop.Services.Dialog
{
    public interface ICustomSettingsDialog : ICustomSettingsDialogProperties, ICustomAlertDialogMethods
    {
        void BuildSettingsDialog(String rxVersion, String txVersion, Boolean tooltipsEnabled, Boolean hasNewVersion, Action<bool> privacyPolicyAction, Action<bool> faqsAction, Action<bool> techSupportAction, Action<bool> restoreAction, Action<bool> updateAction, Action<bool> closeAction);
    }
}
