/*
 * Keeps two running counts, one for successful and one for unsuccessful connections, in the
 * persistent Xamarin.Essentials Preferences store. Each count is saved as the decimal text of an
 * int under its own fixed key. The two Store/Get pairs never touch each other's key, and a Get
 * before any Store returns null.
 */
using RENNONOR.Core.Storage;
using Xamarin.Essentials;


namespace RENNONOR.Presentation.Mobile.TB.Storage
{
    public class AirChattyStateManager : IAirChattyState
    {
        public AirChattyStateManager()
        {
        }

        /// <summary>
        /// The key is removed and then set again, so the newest count replaces any older one. The
        /// method always returns true and never false or null.
        /// </summary>
        public bool? StoreSuccessAirChattyConnections(int connections)
        {
            if (Preferences.ContainsKey("SUCCESS_AIR_CHATTY_CONNECTIONS"))
                Preferences.Remove("SUCCESS_AIR_CHATTY_CONNECTIONS");
            Preferences.Set("SUCCESS_AIR_CHATTY_CONNECTIONS", connections.ToString());
            return (true);
        }

        public int? GetSuccessAirChattyConnections()
        {
            if (!Preferences.ContainsKey("SUCCESS_AIR_CHATTY_CONNECTIONS"))
                return (null);
            string value = Preferences.Get("SUCCESS_AIR_CHATTY_CONNECTIONS", string.Empty);
            // Reads back what the matching Store wrote: 3 is stored as "3" and returns 3. An empty
            // value gives null, and text that is not a valid int makes int.Parse throw.
            return (string.IsNullOrEmpty(value) ? null : int.Parse(value));
        }

        /// <summary>
        /// Works like the success counter but under a separate key, so the two counts change
        /// independently.
        /// </summary>
        public bool? StoreUnSuccessAirChattyConnections(int connections)
        {
            if (Preferences.ContainsKey("UNSUCCESS_AIR_CHATTY_CONNECTIONS"))
                Preferences.Remove("UNSUCCESS_AIR_CHATTY_CONNECTIONS");
            Preferences.Set("UNSUCCESS_AIR_CHATTY_CONNECTIONS", connections.ToString());
            return (true);
        }

        public int? GetUnSuccessAirChattyConnections()
        {
            if (!Preferences.ContainsKey("UNSUCCESS_AIR_CHATTY_CONNECTIONS"))
                return (null);
            string value = Preferences.Get("UNSUCCESS_AIR_CHATTY_CONNECTIONS", string.Empty);
            return (string.IsNullOrEmpty(value) ? null : int.Parse(value));
        }
    }
}
