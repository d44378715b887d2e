/*
 * Helpers shared by product code: a byte appender, extension methods that turn audio preset,
 * surround, LED and MCU mode values into their identifier text, and duplicate-name checks over
 * preset and LED color lists that use that text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENNONOR.Products.Settings;
using RENNONOR.Products.Viper;

namespace RENNONOR.Products
{
	public static class Utilities
	{
		/// <summary>
		/// Adds each byte of newBytes to the end of existingList in array order; an empty array
		/// leaves the list unchanged.
		/// </summary>
		public static void Appended(List<byte>existingList, byte[] newBytes)
		{
			for (UInt32 i = 0; i < newBytes.Length; i++)
			{
				byte newByte = newBytes[i];
				existingList.Add(newByte);
			}
		}
		
		/// <summary>
		/// Returns the enum member's own identifier as text, or null for any value outside the
		/// listed cases; the other String overloads follow the same pattern.
		/// </summary>
		public static string String(this AUDIO_PRESET_MODE mode)
		{
			switch (mode)
			{
				case AUDIO_PRESET_MODE.SIGNATURE_SOUND: return $"SIGNATURE_SOUND";
				case AUDIO_PRESET_MODE.BASS_BOOST: return $"BASS_BOOST";
				case AUDIO_PRESET_MODE.BASS_AND_TREBLE_BOOST: return $"BASS_AND_TREBLE_BOOST";
				case AUDIO_PRESET_MODE.VOCAL_BOOST: return $"VOCAL_BOOST";
				case AUDIO_PRESET_MODE.CUSTOM_EQ: return $"CUSTOM_EQ";
			}
			return null;
		}
		
		public static string String(this SURROUND_PRESET_MODE mode)
		{
			switch (mode)
			{
				case SURROUND_PRESET_MODE.GAME: return $"GAME";
				case SURROUND_PRESET_MODE.MOVIE: return $"MOVIE";
				case SURROUND_PRESET_MODE.MUSIC: return $"MUSIC";
				case SURROUND_PRESET_MODE.STEREO: return $"STEREO";
			}
			return null;
		}
		
		public static string String(this LED_MODE mode)
		{
			switch (mode)
			{
				case LED_MODE.NORMAL: return $"NORMAL";
				case LED_MODE.STEALTH: return $"STEALTH";
				case LED_MODE.AUDIO_METERING: return $"AUDIO_METERING";
			}
			return null;
		}
		
		public static string String(this MCU_MODE mode)
		{
			switch (mode)
			{
				case MCU_MODE.VIPERX_PC: return $"VIPERX_PC";
				case MCU_MODE.VIPERX_XBOX: return $"VIPERX_XBOX";
				case MCU_MODE.VIPERP_PS4: return $"VIPERP_PS4";
				case MCU_MODE.VIPERP_PC: return $"VIPERP_PC";
			}
			return null;
		}
		
		/// <summary>
		/// Exact, case-sensitive match: a custom EQ preset is compared by its CustomEQ.Name and any
		/// other preset by its mode text, so a name such as "BASS_BOOST" counts as taken when a
		/// BASS_BOOST preset is in the list.
		/// </summary>
		public static bool IsNameRepeated(this List<AudioPreset> allGamePresets, string name)
		{
			if (!allGamePresets.Any()) return false;

			foreach (var preset in allGamePresets)
			{
				if (preset.Mode == AUDIO_PRESET_MODE.CUSTOM_EQ)
				{
					if(preset.CustomEQ.Name == name) return true;
					
					continue;
				}
				
				if (preset.Mode.String() == name)
				{
					return true;
				}
			}
			
			return false;
		}
		
		/// <summary>
		/// Returns true when any color's Name equals name exactly; an empty list gives false.
		/// </summary>
		public static bool IsNameRepeated(this List<LEDColor> allLEDColors, string name)
		{
			if (!allLEDColors.Any()) return false;

			foreach (var preset in allLEDColors)
			{
				if (preset.Name == name)
				{
					return true;
				}
			}
			
			return false;
		}
	}
}
