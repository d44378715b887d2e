/*
 * Saves one yes/no flag for the E800 alert dialog in Preferences as "1" or "0" and reads it back
 * as a nullable bool, where null means nothing has been stored yet.
 */
using RENNONOR.Core.Storage;
using Xamarin.Essentials;


namespace RENNONOR.Presentation.Mobile.TB.Storage
{
    public class E800StateManager : IE800State
    {
        public E800StateManager()
        {
        }

        public bool? StoreShowE800AlertDialog(bool showAlertDialog)
        {
            // The flag is written as it is passed in: true becomes "1" and false becomes "0".
            string value = showAlertDialog ? "1" : "0";
            if (Preferences.ContainsKey("DontShowE800AlertDialogAgain"))
                Preferences.Remove("DontShowE800AlertDialogAgain");
            Preferences.Set("DontShowE800AlertDialogAgain", value);
            return (true);
        }

        public bool? GetShowE800AlertDialog()
        {
            if (!Preferences.ContainsKey("DontShowE800AlertDialogAgain"))
                return (null);
            string strValue = Preferences.Get("DontShowE800AlertDialogAgain", string.Empty);
            // Only "0" reads as false. "1" or any other non-empty text reads as true, and an empty
            // value gives null.
            return (!string.IsNullOrEmpty(strValue) ? strValue != "0" : null);
        }
    }
}
