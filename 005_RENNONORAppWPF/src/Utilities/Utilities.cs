/*
 * Extension methods that round-trip a hotkey description, a string plus a list of KeyModifiers,
 * through JSON using Json.NET.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using RENNONOR.Core.Hotkeys;

namespace RENNONOR.App.WPF.Utilities
{
    public static class Utilities
    {
        public static string SerializeHotKeys(this Tuple<string, List<KeyModifiers>> hotkeysTuple)
        {
            try
            {
                return JsonConvert.SerializeObject(hotkeysTuple);
            }
            catch (Exception)
            {
                // A serialization failure returns null instead of throwing.
                return null;
            }
        }

        public static Tuple<string, List<KeyModifiers>> DeserializeHotKeys(this string strHotKey)
        {
            try
            {
                return JsonConvert.DeserializeObject<Tuple<string, List<KeyModifiers>>>(strHotKey);
            }
            catch (Exception)
            {
                // Any parse exception gives an empty key and an empty modifier list rather than
                // propagating.
                return new Tuple<string, List<KeyModifiers>>(string.Empty, new List<KeyModifiers>());
            }
        }
    }
}
