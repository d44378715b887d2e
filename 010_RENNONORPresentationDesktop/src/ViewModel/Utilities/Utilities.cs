/*
 * Extension helpers for capitalizing display text and for finding cameras by name in lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENNONOR.Core.Products.Atlas;

namespace RENNONOR.Presentation.Desktop.ViewModel.Utilities
{
    public static class Utilities
    {
        public static string CapitalizeFirstLetter(this NX_MODE value)
        {
            string modeValue = value.ToString();

            if (String.IsNullOrEmpty(modeValue))
            {
                return modeValue;
            }

            if (modeValue.Length == 1)
            {
                return Char.ToUpper(modeValue[0]).ToString();
            }

            // Turns the enum name into leading-capital form, so a name such as ABC becomes Abc.
            return Char.ToUpper(modeValue[0]) + modeValue.Substring(1).ToLower();
        }

        public static string FirstCharToUpper(this string input)
        {
            switch (input)
            {
                case null: throw new ArgumentNullException(nameof(input));
                case "": throw new ArgumentException($"{nameof(input)} cannot be empty", nameof(input));
                default: 
                    // Lowers the whole input and then upper-cases its first character, so "hELLO"
                    // becomes "Hello". Null or empty input throws instead of returning.
                    string capitalized = input.First().ToString().ToUpper() + input.ToLower().Substring(1);
                    return capitalized;
            }
        }

        public static bool ContainsNXCameraName(this List<string> nxCameras, string name)
        {
            // Matches names exactly and case-sensitively, using ordinal string equality.
            return nxCameras.FirstOrDefault(xName => xName == name) != null;
        }

        public static NXCamera GetSelectedNXCameraFromString(this List<NXCamera> availableNXCameras, string nxCamerNameSelected)
        {
            // Returns the first camera whose Name matches exactly, or null if no camera matches.
            return availableNXCameras.FirstOrDefault(availableNXCamera => availableNXCamera.Name == nxCamerNameSelected);
        }
    }
}
