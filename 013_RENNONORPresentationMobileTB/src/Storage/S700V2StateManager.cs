/*
 * Persists S700v2 settings in Preferences: a list of custom EQ names keyed by byte, one custom
 * GamePreset, and success and failure counts for P and X variants. The names and the preset are
 * turned into JSON with the extension methods in Utilities and rebuilt with the matching
 * Deserialize calls. The counts are stored as plain int text. Every Store removes any old entry
 * before it writes and always returns true. Every Get returns null when its key has never been
 * written, so callers must handle missing settings.
 */
using System.Collections.Generic;
using RENNONOR.Core.Storage;
using RENNONOR.Core.Products.S700v2;
using Xamarin.Essentials;


namespace RENNONOR.Presentation.Mobile.TB.Storage
{
    public class S700V2StateManager : IS700V2State
    {
        /// <summary>
        /// The list is saved whole as one JSON string, so storing replaces all earlier names rather
        /// than merging with them.
        /// </summary>
        public bool? StoreS700V2CustomEQNames(List<KeyValuePair<byte, string>> names)
        {
            if (Preferences.ContainsKey("S700v2GameCustomEQNames"))
                Preferences.Remove("S700v2GameCustomEQNames");
            // SerializeKeyNames is an extension method, so a null list still reaches Json.NET,
            // which writes the text null. Reading that back gives a null list.
            Preferences.Set("S700v2GameCustomEQNames", names.SerializeKeyNames());
            return (true);
        }

        public List<KeyValuePair<byte, string>>? GetS700V2CustomEQNames()
        {
            if (!Preferences.ContainsKey("S700v2GameCustomEQNames"))
                return (null);
            // A null default is used here instead of an empty string, so the check below tests
            // only for null.
            string? customEQNames = Preferences.Get("S700v2GameCustomEQNames", null);

            // Malformed JSON would throw from DeserializeKeyNames rather than returning null.
            return ((customEQNames != null) ? customEQNames.DeserializeKeyNames() : null);
        }

        /// <summary>
        /// The preset goes through SerializeGamePreset, and only one custom preset is kept, so each
        /// call overwrites the last.
        /// </summary>
        public bool? StoreS700V2CustomPreset(GamePreset customPreset)
        {
            if (Preferences.ContainsKey("S700v2CustomPreset"))
                Preferences.Remove("S700v2CustomPreset");
            Preferences.Set("S700v2CustomPreset", customPreset.SerializeGamePreset());
            return (true);
        }

        public GamePreset? GetS700V2CustomPreset()
        {
            if (!Preferences.ContainsKey("S700v2CustomPreset"))
                return (null);
            string? customPreset = Preferences.Get("S700v2CustomPreset", string.Empty);

            // An empty stored string gives null. Otherwise Json.NET rebuilds the GamePreset, and
            // it throws if the text is not valid JSON for that type.
            return ((!string.IsNullOrEmpty(customPreset)) ? customPreset.DeserializeGamePreset() : null);
        }

        /// <summary>
        /// Replaces the P success count, for example 5 is written as "5". It always returns true.
        /// </summary>
        public bool? StoreSuccessS700V2PConnections(int connections)
        {
            if (Preferences.ContainsKey("SUCCESS_S700V2_P_CONNECTIONS"))
                Preferences.Remove("SUCCESS_S700V2_P_CONNECTIONS");
            Preferences.Set("SUCCESS_S700V2_P_CONNECTIONS", connections.ToString());
            return (true);
        }

        public int? GetSuccessS700V2PConnections()
        {
            if (!Preferences.ContainsKey("SUCCESS_S700V2_P_CONNECTIONS"))
                return (null);
            string value = Preferences.Get("SUCCESS_S700V2_P_CONNECTIONS", string.Empty);
            // Returns 5 for a stored "5", null for an empty value, and throws if the text is not a
            // valid int.
            return (string.IsNullOrEmpty(value) ? null : int.Parse(value));
        }

        /// <summary>
        /// The X success count has its own key, separate from P.
        /// </summary>
        public bool? StoreSuccessS700V2XConnections(int connections)
        {
            if (Preferences.ContainsKey("SUCCESS_S700V2_X_CONNECTIONS"))
                Preferences.Remove("SUCCESS_S700V2_X_CONNECTIONS");
            Preferences.Set("SUCCESS_S700V2_X_CONNECTIONS", connections.ToString());
            return (true);
        }

        public int? GetSuccessS700V2XConnections()
        {
            if (!Preferences.ContainsKey("SUCCESS_S700V2_X_CONNECTIONS"))
                return (null);
            string value = Preferences.Get("SUCCESS_S700V2_X_CONNECTIONS", string.Empty);
            return (string.IsNullOrEmpty(value) ? null : int.Parse(value));
        }

        /// <summary>
        /// Writes the P failure count and always returns true.
        /// </summary>
        public bool? StoreUnSuccessS700V2PConnections(int unsuccess)
        {
            if (Preferences.ContainsKey("UNSUCCESS_S700V2_P_CONNECTIONS"))
                Preferences.Remove("UNSUCCESS_S700V2_P_CONNECTIONS");
            Preferences.Set("UNSUCCESS_S700V2_P_CONNECTIONS", unsuccess.ToString());
            return (true);
        }

        public int? GetUnSuccessS700V2PConnections()
        {
            if (!Preferences.ContainsKey("UNSUCCESS_S700V2_P_CONNECTIONS"))
                return (null);
            string value = Preferences.Get("UNSUCCESS_S700V2_P_CONNECTIONS", string.Empty);
            return (string.IsNullOrEmpty(value) ? null : int.Parse(value));
        }

        /// <summary>
        /// Writes the X failure count and always returns true.
        /// </summary>
        public bool? StoreUnSuccessS700V2XConnections(int unsuccess)
        {
            if (Preferences.ContainsKey("UNSUCCESS_S700V2_X_CONNECTIONS"))
                Preferences.Remove("UNSUCCESS_S700V2_X_CONNECTIONS");
            Preferences.Set("UNSUCCESS_S700V2_X_CONNECTIONS", unsuccess.ToString());
            return (true);
        }

        public int? GetUnSuccessS700V2XConnections()
        {
            if (!Preferences.ContainsKey("UNSUCCESS_S700V2_X_CONNECTIONS"))
                return (null);
            string value = Preferences.Get("UNSUCCESS_S700V2_X_CONNECTIONS", string.Empty);
            // Null means no X failure count has been saved yet.
            return (string.IsNullOrEmpty(value) ? null : int.Parse(value));
        }
    }
}
