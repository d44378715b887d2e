/*
 * Persists Viper settings and connection counters in the platform key-value store through
 * Xamarin.Essentials Preferences, with one fixed string key per value. Lists of custom EQs and LED
 * colors are turned into strings by the Utilities serializers before saving and parsed back on
 * reading. Connection counts are stored as decimal text and read back with int.Parse. Each Store
 * method overwrites its key and returns true, and each Get method returns null when its key is
 * absent or holds no value, so callers must treat null as never saved.
 */
using System.Collections.Generic;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Viper;
using RENNONOR.Core.Storage;
using Xamarin.Essentials;

namespace RENNONOR.Presentation.Mobile.TB.Storage
{
    public class ViperStateManager : IViperState
    {
        public bool? StoreViperGameCustomEQs(List<CustomEQ> list)
        {
            if (Preferences.ContainsKey("ViperGameCustomEQs"))
            {
                Preferences.Remove("ViperGameCustomEQs");
            }
            Preferences.Set("ViperGameCustomEQs", Utilities.SerializeCustomEQs(list));
            // Always true; a failure in serialization or in Set throws out of the method instead
            // of producing false or null.
            return true;
        }

        public List<CustomEQ> GetViperGameCustomEQs()
        {
            if (Preferences.ContainsKey("ViperGameCustomEQs"))
            {
                // With a null default, a key that exists but has no string value also yields null,
                // so callers get null rather than an empty list.
                var X = Preferences.Get("ViperGameCustomEQs", null);

                if (X == null)
                {
                    return null;
                }
                else
                {
                    // The returned list is whatever Utilities builds from the stored text; no
                    // further checks happen here.
                    return Utilities.DeserializeCustomEQs(X);
                }
            }
            return null;
        }

        public bool? StoreViperStreamCustomEQs(List<CustomEQ> list)
        {
            if (Preferences.ContainsKey("ViperStreamCustomEQs"))
            {
                Preferences.Remove("ViperStreamCustomEQs");
            }
            // Stream EQs have their own key, so saving them never touches the game EQ list, and
            // the reverse.
            Preferences.Set("ViperStreamCustomEQs", Utilities.SerializeCustomEQs(list));
            return true;
        }

        public List<CustomEQ> GetViperStreamCustomEQs()
        {
            if (Preferences.ContainsKey("ViperStreamCustomEQs"))
            {
                var X = Preferences.Get("ViperStreamCustomEQs", null);

                if (X == null)
                {
                    return null;
                }
                else
                {
                    return Utilities.DeserializeCustomEQs(X);
                }
            }
            return null;
        }

        public bool? StoreViperLedColors(List<LEDColor> list)
        {
            if (Preferences.ContainsKey("ViperLEDColors"))
            {
                Preferences.Remove("ViperLEDColors");
            }
            // LED colors use a separate serializer from the EQ lists, so each Get must be paired
            // with the matching Store.
            Preferences.Set("ViperLEDColors", Utilities.SerializeLedColors(list));
            return true;
        }

        public List<LEDColor> GetViperLedColors()
        {
            if (Preferences.ContainsKey("ViperLEDColors"))
            {
                var X = Preferences.Get("ViperLEDColors", null);

                if (X == null)
                {
                    return null;
                }
                else
                {
                    return Utilities.DeserializeLedColors(X);
                }
            }
            return null;
        }

        public bool? StoreSuccessViperPConnections(int connections)
        {
            if (Preferences.ContainsKey("SUCCESS_VIPER_P_CONNECTIONS"))
            {
                Preferences.Remove("SUCCESS_VIPER_P_CONNECTIONS");
            }
            // ToString writes the digits that the matching Get parses back: storing 3 saves "3",
            // and a later read returns 3.
            Preferences.Set("SUCCESS_VIPER_P_CONNECTIONS", connections.ToString());
            return true;
        }

        public int? GetSuccessViperPConnections()
        {
            if (Preferences.ContainsKey("SUCCESS_VIPER_P_CONNECTIONS"))
            {
                // The string.Empty default together with IsNullOrEmpty turns a present but empty
                // value into null; a non-numeric value would make int.Parse throw FormatException.
                var X = Preferences.Get("SUCCESS_VIPER_P_CONNECTIONS", string.Empty);

                return string.IsNullOrEmpty(X) ? default(int?) : int.Parse(X);
            }
            // Here default means default(int?), which is null and not 0, so a counter that was
            // never saved stays distinct from a stored zero.
            return default;
        }

        public bool? StoreSuccessViperXConnections(int connections)
        {
            if (Preferences.ContainsKey("SUCCESS_VIPER_X_CONNECTIONS"))
            {
                Preferences.Remove("SUCCESS_VIPER_X_CONNECTIONS");
            }
            Preferences.Set("SUCCESS_VIPER_X_CONNECTIONS", connections.ToString());
            return true;
        }

        public int? GetSuccessViperXConnections()
        {
            if (Preferences.ContainsKey("SUCCESS_VIPER_X_CONNECTIONS"))
            {
                var X = Preferences.Get("SUCCESS_VIPER_X_CONNECTIONS", string.Empty);

                return string.IsNullOrEmpty(X) ? default(int?) : int.Parse(X);
            }
            return default;
        }

        /// <summary>
        /// The failed-connection counters for P and X use keys separate from the success counters,
        /// so each of the four counts is stored and read on its own.
        /// </summary>
        public bool? StoreUnSuccessViperPConnections(int unsuccess)
        {
            if (Preferences.ContainsKey("UNSUCCESS_VIPER_P_CONNECTIONS"))
            {
                Preferences.Remove("UNSUCCESS_VIPER_P_CONNECTIONS");
            }
            Preferences.Set("UNSUCCESS_VIPER_P_CONNECTIONS", unsuccess.ToString());
            return true;
        }

        public int? GetUnSuccessViperPConnections()
        {
            if (Preferences.ContainsKey("UNSUCCESS_VIPER_P_CONNECTIONS"))
            {
                var X = Preferences.Get("UNSUCCESS_VIPER_P_CONNECTIONS", string.Empty);

                return string.IsNullOrEmpty(X) ? default(int?) : int.Parse(X);
            }
            return default;
        }

        public bool? StoreUnSuccessViperXConnections(int unsuccess)
        {
            if (Preferences.ContainsKey("UNSUCCESS_VIPER_X_CONNECTIONS"))
            {
                Preferences.Remove("UNSUCCESS_VIPER_X_CONNECTIONS");
            }
            Preferences.Set("UNSUCCESS_VIPER_X_CONNECTIONS", unsuccess.ToString());
            return true;
        }

        /// <summary>
        /// Same read rules as the other counters: null when never stored or empty, otherwise the
        /// stored integer.
        /// </summary>
        public int? GetUnSuccessViperXConnections()
        {
            if (Preferences.ContainsKey("UNSUCCESS_VIPER_X_CONNECTIONS"))
            {
                var X = Preferences.Get("UNSUCCESS_VIPER_X_CONNECTIONS", string.Empty);

                return string.IsNullOrEmpty(X) ? default(int?) : int.Parse(X);
            }
            return default;
        }
    }
}
