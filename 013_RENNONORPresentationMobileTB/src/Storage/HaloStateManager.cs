/*
 * Keeps four independent connection counters in Preferences: success and failure counts for an X
 * variant and for a P variant, each under its own fixed key. Every Store deletes any old entry and
 * writes the int as decimal text. Every Get reverses that with int.Parse. A key that was never
 * written returns null, so callers can tell "no data" apart from a stored 0. Counts are replaced,
 * not accumulated, so any tally has to be computed by the caller before it calls Store.
 */
using RENNONOR.Core.Storage;
using Xamarin.Essentials;


namespace RENNONOR.Presentation.Mobile.TB.Storage
{
    public class HaloStateManager : IHaloState
    {
        public HaloStateManager()
        {
        }


        /// <summary>
        /// Overwrites the X success count, for example 7 is saved as "7", and always returns true.
        /// </summary>
        public bool? StoreSuccessHaloXConnections(int connections)
        {
            if (Preferences.ContainsKey("SUCCESS_HALO_X_CONNECTIONS"))
                Preferences.Remove("SUCCESS_HALO_X_CONNECTIONS");
            Preferences.Set("SUCCESS_HALO_X_CONNECTIONS", connections.ToString());
            return (true);
        }

        public int? GetSuccessHaloXConnections()
        {
            if (!Preferences.ContainsKey("SUCCESS_HALO_X_CONNECTIONS"))
                return (null);
            string value = Preferences.Get("SUCCESS_HALO_X_CONNECTIONS", string.Empty);
            // Returns null for an empty stored string. Text that is not a valid int, such as a
            // value that overflows int, makes int.Parse throw instead of returning null.
            return (string.IsNullOrEmpty(value) ? null : int.Parse(value));
        }

        /// <summary>
        /// The X failure count uses a key of its own, so writing it leaves the success count
        /// unchanged.
        /// </summary>
        public bool? StoreUnSuccessHaloXConnections(int unsuccess)
        {
            if (Preferences.ContainsKey("UNSUCCESS_HALO_X_CONNECTIONS"))
                Preferences.Remove("UNSUCCESS_HALO_X_CONNECTIONS");
            Preferences.Set("UNSUCCESS_HALO_X_CONNECTIONS", unsuccess.ToString());
            return (true);
        }

        public int? GetUnSuccessHaloXConnections()
        {
            if (!Preferences.ContainsKey("UNSUCCESS_HALO_X_CONNECTIONS"))
                return (null);
            string value = Preferences.Get("UNSUCCESS_HALO_X_CONNECTIONS", string.Empty);
            return (string.IsNullOrEmpty(value) ? null : int.Parse(value));
        }


        /// <summary>
        /// Same pattern as the X counters but under the P keys, so the X and P figures are kept
        /// apart.
        /// </summary>
        public bool? StoreSuccessHaloPConnections(int connections)
        {
            if (Preferences.ContainsKey("SUCCESS_HALO_P_CONNECTIONS"))
                Preferences.Remove("SUCCESS_HALO_P_CONNECTIONS");
            Preferences.Set("SUCCESS_HALO_P_CONNECTIONS", connections.ToString());
            return (true);
        }

        public int? GetSuccessHaloPConnections()
        {
            if (!Preferences.ContainsKey("SUCCESS_HALO_P_CONNECTIONS"))
                return (null);
            string value = Preferences.Get("SUCCESS_HALO_P_CONNECTIONS", string.Empty);
            // Stored "0" returns 0, which is different from the null returned when the key is
            // absent.
            return (string.IsNullOrEmpty(value) ? null : int.Parse(value));
        }

        /// <summary>
        /// Replaces the P failure count and always returns true.
        /// </summary>
        public bool? StoreUnSuccessHaloPConnections(int unsuccess)
        {
            if (Preferences.ContainsKey("UNSUCCESS_HALO_P_CONNECTIONS"))
                Preferences.Remove("UNSUCCESS_HALO_P_CONNECTIONS");
            Preferences.Set("UNSUCCESS_HALO_P_CONNECTIONS", unsuccess.ToString());
            return (true);
        }

        public int? GetUnSuccessHaloPConnections()
        {
            if (!Preferences.ContainsKey("UNSUCCESS_HALO_P_CONNECTIONS"))
                return (null);
            string value = Preferences.Get("UNSUCCESS_HALO_P_CONNECTIONS", string.Empty);
            return (string.IsNullOrEmpty(value) ? null : int.Parse(value));
        }
    }
}
