/*
 * Stores and reads whether the E800 alert dialog should be shown, with nullable results.
 */
namespace RENNONOR.Core.Storage
{
    public interface IE800State
    {
        bool? GetShowE800AlertDialog();
        bool? StoreShowE800AlertDialog(bool showAlertDialog);
    }
}
