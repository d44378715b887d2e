/*
 * State a general alert dialog exposes: visibility flags for the dialog, secondary button, text
 * area and input field, the header, body, caption and button texts, the release note rows, and the
 * input text with its placeholder.
 */
using RENNONOR.Core.Products;

using System.Collections.Generic;

namespace RENNONOR.Presentation.Desktop.Services.Dialog
{
    public interface ICustomAlertDialogProperties
    {
        bool IsAlertDialogVisible { get; set; }
        bool IsSecondaryButtonVisible { get; set; }

        string OkTxt { get; set; }
        string SecondaryTxt { get; set; }
        string HeaderTxt { get; set; }

        string BodyTxt { get; set; }
        string CaptionTxt { get; set; }
        bool IsTextAreaTxtVisible { get; set; }
        List<ReleaseNoteRow> TextAreaTxt { get; set; }
        string InputTxtPlaceholder { get; set; }
        string InputTxt { get; set; }
        bool IsInputTxtVisible { get; set; }
    }
}
