/*
 * Shows a message box with a title and body and returns a bool result.
 */
namespace RENNONOR.Presentation.Desktop.Services.Dialog
{
    public interface IMessageBox
    {
        bool ShowMessageBoxResult(string title, string body);
    }
}
