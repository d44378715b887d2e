/*
 * Stores success and failure connection counts for a P variant and an X variant in Preferences,
 * four separate keys in all. Each value is the decimal text of an int. Store deletes the old entry
 * and writes the new one. Get returns null when no entry exists and parses the text otherwise. The
 * methods share no fields, so they can be called in any order, and each Store replaces the earlier
 * value rather than adding to it.
 */
using RENNONOR.Core.Storage;
using Xamarin.Essentials;


namespace RENNONOR.Presentation.Mobile.TB.Storage
{
    public class S700V1StateManager : IS700V1State
    {
        public S700V1StateManager()
        {
        }



        /// <summary>
        /// Replaces the P success count, for example 2 is written as "2". It always returns true.
        /// </summary>
        public bool? StoreSuccessS700V1PConnections(int connections)
        {
            if (Preferences.ContainsKey("SUCCESS_S700V1_P_CONNECTIONS"))
                Preferences.Remove("SUCCESS_S700V1_P_CONNECTIONS");
            Preferences.Set("SUCCESS_S700V1_P_CONNECTIONS", connections.ToString());
            return (true);
        }

        public int? GetSuccessS700V1PConnections()
        {
            if (!Preferences.ContainsKey("SUCCESS_S700V1_P_CONNECTIONS"))
                return (null);
            string value = Preferences.Get("SUCCESS_S700V1_P_CONNECTIONS", string.Empty);
            // A stored "2" returns 2. An empty value gives null, and text that is not a valid int
            // makes int.Parse throw.
            return (string.IsNullOrEmpty(value) ? null : int.Parse(value));
        }

        /// <summary>
        /// The X success count lives under its own key and is independent of the P count.
        /// </summary>
        public bool? StoreSuccessS700V1XConnections(int connections)
        {
            if (Preferences.ContainsKey("SUCCESS_S700V1_X_CONNECTIONS"))
                Preferences.Remove("SUCCESS_S700V1_X_CONNECTIONS");
            Preferences.Set("SUCCESS_S700V1_X_CONNECTIONS", connections.ToString());
            return (true);
        }

        public int? GetSuccessS700V1XConnections()
        {
            if (!Preferences.ContainsKey("SUCCESS_S700V1_X_CONNECTIONS"))
                return (null);
            string value = Preferences.Get("SUCCESS_S700V1_X_CONNECTIONS", string.Empty);
            return (string.IsNullOrEmpty(value) ? null : int.Parse(value));
        }

        /// <summary>
        /// Saves the P failure count under a key separate from the success counts. It always
        /// returns true.
        /// </summary>
        public bool? StoreUnSuccessS700V1PConnections(int unsuccess)
        {
            if (Preferences.ContainsKey("UNSUCCESS_S700V1_P_CONNECTIONS"))
                Preferences.Remove("UNSUCCESS_S700V1_P_CONNECTIONS");
            Preferences.Set("UNSUCCESS_S700V1_P_CONNECTIONS", unsuccess.ToString());
            return (true);
        }

        public int? GetUnSuccessS700V1PConnections()
        {
            if (!Preferences.ContainsKey("UNSUCCESS_S700V1_P_CONNECTIONS"))
                return (null);
            string value = Preferences.Get("UNSUCCESS_S700V1_P_CONNECTIONS", string.Empty);
            return (string.IsNullOrEmpty(value) ? null : int.Parse(value));
        }

        /// <summary>
        /// Saves the X failure count and always returns true.
        /// </summary>
        public bool? StoreUnSuccessS700V1XConnections(int unsuccess)
        {
            if (Preferences.ContainsKey("UNSUCCESS_S700V1_X_CONNECTIONS"))
                Preferences.Remove("UNSUCCESS_S700V1_X_CONNECTIONS");
            Preferences.Set("UNSUCCESS_S700V1_X_CONNECTIONS", unsuccess.ToString());
            return (true);
        }

        public int? GetUnSuccessS700V1XConnections()
        {
            if (!Preferences.ContainsKey("UNSUCCESS_S700V1_X_CONNECTIONS"))
                return (null);
            string value = Preferences.Get("UNSUCCESS_S700V1_X_CONNECTIONS", string.Empty);
            // Missing key or empty text gives null. Otherwise the text is parsed back to the int
            // that was stored.
            return (string.IsNullOrEmpty(value) ? null : int.Parse(value));
        }
    }
}
