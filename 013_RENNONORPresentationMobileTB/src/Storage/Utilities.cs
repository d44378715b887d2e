/*
 * Extension methods that turn lists of CustomEQ, LEDColor and byte-keyed names, and a single
 * GamePreset, into JSON text and back with Json.NET, so they can be kept as strings in a
 * string-only store such as Preferences. Each Serialize method has a matching Deserialize method,
 * and the two must be used as a pair for the data to round-trip. In the storage classes here,
 * S700V2StateManager uses the key-name and GamePreset pairs. The Deserialize methods return null
 * when the text is the JSON literal null and throw when the text is malformed.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.S700v2;
using RENNONOR.Core.Products.Viper;


namespace RENNONOR.Presentation.Mobile.TB.Storage
{
    public static class Utilities
    {
        public static string SerializeCustomEQs(this List<CustomEQ> list)
        {
            return (JsonConvert.SerializeObject(list));
        }

        public static List<CustomEQ>? DeserializeCustomEQs(this string strList)
        {
            return (JsonConvert.DeserializeObject<List<CustomEQ>>(strList));
        }


        public static string SerializeLedColors(this List<LEDColor> list)
        {
            return (JsonConvert.SerializeObject(list));
        }

        public static List<LEDColor>? DeserializeLedColors(this string strList)
        {
            return (JsonConvert.DeserializeObject<List<LEDColor>>(strList));
        }



        /// <summary>
        /// Json.NET writes each KeyValuePair as an object with Key and Value properties, for
        /// example (1, "Bass") becomes {"Key":1,"Value":"Bass"}.
        /// </summary>
        public static string SerializeKeyNames(this List<KeyValuePair<byte, string>> names)
        {
            return (JsonConvert.SerializeObject(names));
        }

        public static List<KeyValuePair<byte, string>>? DeserializeKeyNames(this string strNames)
        {
            return (JsonConvert.DeserializeObject<List<KeyValuePair<byte, string>>>(strNames));
        }

        public static string SerializeGamePreset(this GamePreset gamePreset)
        {
            return (JsonConvert.SerializeObject(gamePreset));
        }

        /// <summary>
        /// The text must have come from SerializeGamePreset or have the same shape. Otherwise
        /// Json.NET throws or fills in only the fields it recognizes.
        /// </summary>
        public static GamePreset? DeserializeGamePreset(this string strGamePreset)
        {
            return (JsonConvert.DeserializeObject<GamePreset>(strGamePreset));
        }
    }
}
