/*
 * Builder contract for the general alert dialog, combining its properties with show, close and
 * clear. Three builders cover a plain message with optional release note rows and a secondary
 * button, a text area variant whose OK action receives an object, and an input variant whose OK
 * action receives the entered string.
 */
using RENNONOR.Core.Products;

using System;
using System.Collections.Generic;

namespace RENNONOR.Presentation.Desktop.Services.Dialog
{
    public interface ICustomAlertDialog : ICustomAlertDialogProperties, ICustomAlertDialogMethods
    {
        void BuildSimpleDialog(String headerTxt, String bodyTxt, String okTxt, List<ReleaseNoteRow> textAreaTxt = null, Action<bool> okAction = null, String secondaryTxt = null, Action<bool> secondaryAction = null, Action<bool> easterEggsAction = null, String captionTxt = null);
        void BuildTextAreaSimpleDialog(String headerTxt, String bodyTxt, String okTxt, Action<object> okAction, List<ReleaseNoteRow> textAreaTxt = null, String secondaryTxt = null, Action<bool> secondaryAction = null, Action<bool> easterEggsAction = null);
        void BuildSimpleDialog(string headerTxt, string okTxt, string inputTxt, string inputTxtPlaceholder, Action<string> okAction, List<ReleaseNoteRow> textAreaTxt = null, string secondaryTxt = null, Action<bool> secondaryAction = null, Action<bool> easterEggsAction = null);
    }
}
