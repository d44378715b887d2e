// Stand-in for Rg.Plugins.Popup.Popup (the package is not served here): the start-up call the Android
// activities make, and the back-button hook they call before their own back handling.
using System;
using Rg.Plugins.Popup.Services;

namespace Rg.Plugins.Popup
{
    public static class Popup
    {
        public static bool IsInitialized { get; private set; }

        // The activity (on Android) that the popups are shown over; a screenless host passes nothing.
        public static void Init(object context = null)
        {
            IsInitialized = true;
        }

        // True while a popup is open: the back press belongs to the top popup, which the caller pops.
        // Otherwise the caller's own back handling runs and the result is false.
        public static bool SendBackPressed(Action backPressedHandler = null)
        {
            if (PopupNavigation.Instance.PopupStack.Count > 0)
                return true;
            backPressedHandler?.Invoke();
            return false;
        }
    }
}
