using RENNONOR.Core.Storage;
using Xamarin.Essentials;

namespace RENNONOR.Presentation.Mobile.Storage
{
    /// <summary>
    /// The SYN Buds success and failure connection counts (the Evvezo app loads them; both apps report
    /// every model's counts), kept in app preferences as decimal strings, one key per count.
    /// </summary>
    public class SynBudsStateManager : ISynBudsState
    {
        public bool? StoreSuccessSynBudsConnections(int connections)
        {
            Preferences.Set("SUCCESS_SYN_BUDS_CONNECTIONS", connections.ToString());
            return true;
        }

        public int? GetSuccessSynBudsConnections()
        {
            string value = Preferences.Get("SUCCESS_SYN_BUDS_CONNECTIONS", string.Empty);
            return string.IsNullOrEmpty(value) ? null : int.Parse(value);
        }

        public bool? StoreUnSuccessSynBudsConnections(int unsuccess)
        {
            Preferences.Set("UNSUCCESS_SYN_BUDS_CONNECTIONS", unsuccess.ToString());
            return true;
        }

        public int? GetUnSuccessSynBudsConnections()
        {
            string value = Preferences.Get("UNSUCCESS_SYN_BUDS_CONNECTIONS", string.Empty);
            return string.IsNullOrEmpty(value) ? null : int.Parse(value);
        }
    }
}
