/*
 * Accepts a value only when it is a string-and-modifier-list tuple with a non-empty key and at
 * least one modifier. A lone key therefore fails.
 */
using System;
using System.Collections.Generic;
using RENNONOR.Core.Hotkeys;

namespace RENNONOR.Core.Services.Validations
{
    public class NoStandAloneHotkeyRule<T> : IValidationRule<T>
    {
        public string ValidationMessage { get; set; }

        public bool Check(T value)
        {
            if (value == null)
            {
                return false;
            }

            // Any T that is not this exact tuple type returns false, as a null value does.
            if (value is Tuple<string, List<KeyModifiers>> hotkey)
            {
                if (string.IsNullOrEmpty(hotkey.Item1))
                {
                    return false;
                }

                // A null modifier list and an empty one are both rejected.
                if (hotkey.Item2 == null || hotkey.Item2.Count == 0)
                {
                    return false;
                }

                return true;
            }
            return false;
        }
    }
}
