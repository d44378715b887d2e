/*
 * Fails a hotkey tuple when it matches one already in ListValues. Matching compares the key text
 * joined with each modifier's text, built by the ConvertToString extension below.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using RENNONOR.Core.Hotkeys;

namespace RENNONOR.Core.Services.Validations
{
    public class NotRepeatedHotkeysRule<T> : IValidationRule<T>
    {
        public List<Tuple<string, List<KeyModifiers>>> ListValues;
        public string ValidationMessage { get; set; }

        public bool Check(T value)
        {
            // With no list to compare against, every value passes, including null and non-tuple
            // values.
            if (ListValues == null || ListValues.Count == 0)
            {
                return true;
            }

            if (value == null)
            {
                return false;
            }

            if (value is Tuple<string, List<KeyModifiers>> hotkey)
            {
                // The modifiers are joined in list order with no separator, so the same modifiers
                // in a different order give a different string and do not count as a repeat.
                string stringToCheck = hotkey.Item1 + hotkey.Item2.ConvertToString();

                // An empty key with no modifiers is accepted without comparing it to the list.
                if (string.IsNullOrWhiteSpace(stringToCheck))
                {
                    return true;
                }

                foreach (var tuple in ListValues)
                {
                    string listVariable = tuple.Item1 + tuple.Item2.ConvertToString();
                    if (listVariable == stringToCheck)
                    {
                        return false;
                    }
                }

                return true;
            }
            return false;
        }
    }

    public static class Utilities
    {
        /// <summary>
        /// Returns "" for a null list, so null and empty modifier lists produce the same string.
        /// </summary>
        public static string ConvertToString(this List<KeyModifiers> list)
        {
            string text = "";

            if (list == null)
            {
                return text;
            }

            foreach (var value in list)
            {
                text += value;
            }

            return text;
        }

        public static bool IsEqual(this Tuple<string, List<KeyModifiers>> tuple1, Tuple<string, List<KeyModifiers>> tuple2)
        {
            // Uses the same joined-string comparison as the rule above.
            return tuple1.Item1 + tuple1.Item2.ConvertToString() == tuple2.Item1 + tuple2.Item2.ConvertToString();
        }
    }
}
