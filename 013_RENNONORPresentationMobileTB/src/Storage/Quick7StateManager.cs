/*
 * Persists four connection counts in Preferences: successes and failures for an MXP variant and
 * for an MPP variant. Each count is stored as int text under a separate fixed key. Store removes
 * any earlier entry and writes the new value. Get returns null when the key is absent or holds an
 * empty string, and otherwise parses the text. Nothing is kept in memory, so every call goes to
 * the store directly and the order of calls doesn't matter.
 */
using RENNONOR.Core.Storage;
using Xamarin.Essentials;


namespace RENNONOR.Presentation.Mobile.TB.Storage
{
    public class Quick7StateManager : IQuick7State
    {
        /// <summary>
        /// Replaces the MXP success count, for example 4 is written as "4". It always returns true.
        /// </summary>
        public bool? StoreSuccessQuick7MXPConnections(int connections)
        {
            if (Preferences.ContainsKey("SUCCESS_QUICK7_MXP_CONNECTIONS"))
                Preferences.Remove("SUCCESS_QUICK7_MXP_CONNECTIONS");
            Preferences.Set("SUCCESS_QUICK7_MXP_CONNECTIONS", connections.ToString());
            return (true);
        }

        public int? GetSuccessQuick7MXPConnections()
        {
            if (!Preferences.ContainsKey("SUCCESS_QUICK7_MXP_CONNECTIONS"))
                return (null);
            string value = Preferences.Get("SUCCESS_QUICK7_MXP_CONNECTIONS", string.Empty);
            // A stored "4" returns 4. Text that is not a valid int makes int.Parse throw instead
            // of returning null.
            return (string.IsNullOrEmpty(value) ? null : int.Parse(value));
        }

        /// <summary>
        /// The MXP failure count has its own key, so it never overwrites the success count.
        /// </summary>
        public bool? StoreUnSuccessQuick7MXPConnections(int connections)
        {
            if (Preferences.ContainsKey("UNSUCCESS_QUICK7_MXP_CONNECTIONS"))
                Preferences.Remove("UNSUCCESS_QUICK7_MXP_CONNECTIONS");
            Preferences.Set("UNSUCCESS_QUICK7_MXP_CONNECTIONS", connections.ToString());
            return (true);
        }

        public int? GetUnSuccessQuick7MXPConnections()
        {
            if (!Preferences.ContainsKey("UNSUCCESS_QUICK7_MXP_CONNECTIONS"))
                return (null);
            string value = Preferences.Get("UNSUCCESS_QUICK7_MXP_CONNECTIONS", string.Empty);
            return (string.IsNullOrEmpty(value) ? null : int.Parse(value));
        }


        /// <summary>
        /// Same scheme under the MPP keys, kept apart from the MXP counts.
        /// </summary>
        public bool? StoreSuccessQuick7MPPConnections(int connections)
        {
            if (Preferences.ContainsKey("SUCCESS_QUICK7_MPP_CONNECTIONS"))
                Preferences.Remove("SUCCESS_QUICK7_MPP_CONNECTIONS");
            Preferences.Set("SUCCESS_QUICK7_MPP_CONNECTIONS", connections.ToString());
            return (true);
        }

        public int? GetSuccessQuick7MPPConnections()
        {
            if (!Preferences.ContainsKey("SUCCESS_QUICK7_MPP_CONNECTIONS"))
                return (null);
            string value = Preferences.Get("SUCCESS_QUICK7_MPP_CONNECTIONS", string.Empty);
            // Null means the MPP success count was never saved. A saved 0 comes back as 0.
            return (string.IsNullOrEmpty(value) ? null : int.Parse(value));
        }

        /// <summary>
        /// Overwrites the MPP failure count and always returns true.
        /// </summary>
        public bool? StoreUnSuccessQuick7MPPConnections(int unsuccess)
        {
            if (Preferences.ContainsKey("UNSUCCESS_QUICK7_MPP_CONNECTIONS"))
                Preferences.Remove("UNSUCCESS_QUICK7_MPP_CONNECTIONS");
            Preferences.Set("UNSUCCESS_QUICK7_MPP_CONNECTIONS", unsuccess.ToString());
            return (true);
        }

        public int? GetUnSuccessQuick7MPPConnections()
        {
            if (!Preferences.ContainsKey("UNSUCCESS_QUICK7_MPP_CONNECTIONS"))
                return (null);
            string value = Preferences.Get("UNSUCCESS_QUICK7_MPP_CONNECTIONS", string.Empty);
            return (string.IsNullOrEmpty(value) ? null : int.Parse(value));
        }
    }
}
