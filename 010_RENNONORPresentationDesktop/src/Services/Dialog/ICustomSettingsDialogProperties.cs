/*
 * Values the settings dialog shows: visibility, whether a newer version exists, tooltip state, and
 * the RX and TX versions.
 */
using System;

namespace RENNONOR.Presentation.Desktop.Services.Dialog
{
    public interface ICustomSettingsDialogProperties
    {
        bool IsSettingsDialogVisible { get; set; }
        bool HasNewVersion { get; set; }
        bool TooltipsEnabled { get; set; }
        String RxVersion { get; set; }
        String TxVersion { get; set; }
    }
}
