using System;
using RENNONOR.Resources.Localization;

namespace RENNONOR.ViewModel
{
   public static class Utilities
   {
      public static String LocalizedName(this Products.AUDIO_PRESET_MODE mode)
      {
         switch(mode)
         {
            case Products.AUDIO_PRESET_MODE.SIGNATURE_SOUND: return Localized.SignatureSound;
            case Products.AUDIO_PRESET_MODE.BASS_BOOST: return Localized.BassBoost;
            case Products.AUDIO_PRESET_MODE.BASS_AND_TREBLE_BOOST: return Localized.BassAndTrebleBoost;
            case Products.AUDIO_PRESET_MODE.VOCAL_BOOST: return Localized.VocalBoost;
            default: return Localized.CustomEQ;
         }
      }

      public static String LocalizedName(this Products.S700v2.GAME_PRESET_MODE mode)
      {
         switch(mode)
         {
            case Products.S700v2.GAME_PRESET_MODE.SIGNATURE_SOUND: return Localized.SignatureSound;
            case Products.S700v2.GAME_PRESET_MODE.BASS_BOOST: return Localized.BassBoost;
            case Products.S700v2.GAME_PRESET_MODE.BASS_AND_TREBLE_BOOST: return Localized.BassAndTrebleBoost;
            case Products.S700v2.GAME_PRESET_MODE.VOCAL_BOOST: return Localized.VocalBoost;
            default: return Localized.CustomEQ;
         }
      }

      public static String LocalizedName(this Products.Viper.LED_MODE mode)
      {
         switch(mode)
         {
            case Products.Viper.LED_MODE.NORMAL: return Localized.Normal;
            case Products.Viper.LED_MODE.STEALTH: return Localized.Stealth;
            case Products.Viper.LED_MODE.AUDIO_METERING: return Localized.AudioMeter;
            default: return Localized.Normal;
         }
      }

      public static String LocalizedName(this Products.SURROUND_PRESET_MODE mode)
      {
         switch(mode)
         {
            case Products.SURROUND_PRESET_MODE.GAME: return Localized.Game;
            case Products.SURROUND_PRESET_MODE.MOVIE: return Localized.Movie;
            case Products.SURROUND_PRESET_MODE.MUSIC: return Localized.Music;
            case Products.SURROUND_PRESET_MODE.STEREO: return Localized.Stereo;
            default: return Localized.Game;
         }
      }

      public static String LocalizedName(this Products.S700v2.REMAPPABLE_ENCODER_FUNCTION mode)
      {
         switch(mode)
         {
            case Products.S700v2.REMAPPABLE_ENCODER_FUNCTION.BT_LEVEL: return Localized.BluetoothVolume;
            case Products.S700v2.REMAPPABLE_ENCODER_FUNCTION.CHAT_LEVEL: return Localized.ChatVolume;
            case Products.S700v2.REMAPPABLE_ENCODER_FUNCTION.MIC_MONITOR_LEVEL: return Localized.MicMonitorLevel;
            case Products.S700v2.REMAPPABLE_ENCODER_FUNCTION.SSH_LEVEL: return Localized.SuperhumanHearingVolume;

            default: return Localized.ChatVolume;
         }
      }

      public static String LocalizedName(this Products.S700v2.REMAPPABLE_BUTTON_FUNCTION mode)
      {
         switch(mode)
         {
            case Products.S700v2.REMAPPABLE_BUTTON_FUNCTION.CHAT_BOOST_ENABLED_TOGGLE: return Localized.ChatBoost;
            case Products.S700v2.REMAPPABLE_BUTTON_FUNCTION.GAME_PRESET_CYCLE: return Localized.GamePreset;
            case Products.S700v2.REMAPPABLE_BUTTON_FUNCTION.MIC_NOISE_GATE_ENABLED_TOGGLE: return Localized.MicNoiseGate;
            case Products.S700v2.REMAPPABLE_BUTTON_FUNCTION.SSH_ENABLED_TOGGLE: return Localized.SuperhumanHearing;

            default: return Localized.ChatBoost;
         }
      }

      public static String LocalizedName(this RUN_MODE mode)
      {
         switch(mode)
         {
            case RUN_MODE.STAGING: return Localized.Staging;
            case RUN_MODE.DEVELOPMENT: return Localized.Development;
            default: return Localized.Production;
         }
      }

      public static string SelectedGamePresetName(this Products.Viper.ViperProduct viperProduct)
      {
         if (viperProduct.GamePreset == null)
         {
            return Localized.GamePreset;
         }
         if (viperProduct.GamePreset.Mode == Products.AUDIO_PRESET_MODE.CUSTOM_EQ)
         {
            return viperProduct.GamePreset.CustomEQ.Name;
         }
         return viperProduct.GamePreset.Mode.LocalizedName();
      }

      public static string SelectedStreamPresetName(this Products.Viper.ViperProduct viperProduct)
      {
         if (viperProduct.StreamPreset == null)
         {
            return Localized.StreamPreset;
         }
         if (viperProduct.StreamPreset.Mode == Products.AUDIO_PRESET_MODE.CUSTOM_EQ)
         {
            return viperProduct.StreamPreset.CustomEQ.Name;
         }
         return viperProduct.StreamPreset.Mode.LocalizedName();
      }
   }
}
