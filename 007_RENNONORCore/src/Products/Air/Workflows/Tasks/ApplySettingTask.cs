/*
 * Turns one stored product setting into the outgoing device messages that write it, by switching
 * on the setting's runtime type. Button functions, audio preset and game mode each map to a single
 * set-message carrying the setting's values. Any other setting type yields an empty list and an
 * error log instead of an exception.
 */
using System.Collections.Generic;

using RENNONOR.Core.Products.IOMessages;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Workflows.Tasks;
using RENNONOR.Core.Products.Air.IOMessages.Audiowise.CS;
using RENNONOR.Core.Products.Air.Settings;

namespace RENNONOR.Core.Products.Air.Workflows.Tasks
{
    public class ApplySettingTask : ApplyIOMessageSettingsTask
    {
        #region Overrides

        /// <summary>
        /// Returns a list, so one setting could need several writes. Each case handled here adds
        /// exactly one message, and the default case leaves the list empty.
        /// </summary>
        protected override List<OutgoingIOMessage> MessagesForSetting(ProductSetting setting)
        {
            var ret = new List<OutgoingIOMessage>();
            switch (setting)
            {
                // NOTE !!! NOTE
                // Do NOT include AudioRouteSetting here. It is a meta setting describing what
                // other settings might need to be fetched from the device. It is never persisted.

                case ButtonFunctionsSetting buttonFunctionsSetting:
                {
                    var functions = buttonFunctionsSetting.Functions;
                    // The ten button values go left side first, then right, gesture by gesture.
                    // GetButtonFunctionsTask builds ButtonFunctionsSetting from the read message
                    // in the same left-then-right order.
                    ret.Add(new SetButtonConfigOutgoingMessage(
                        functions.LeftSinglePress,
                        functions.LeftDoublePress,
                        functions.LeftTripplePress,
                        functions.LeftHold2Seconds,
                        functions.LeftDoublePressThenLongHold,
                        functions.RightSinglePress,
                        functions.RightDoublePress,
                        functions.RightTripplePress,
                        functions.RightHold2Seconds,
                        functions.RightDoublePressThenLongHold));
                    break;
                }

                case AudioPresetSetting audioPresetSetting:
                    ret.Add(new SetEQPresetOutgoingMessage(audioPresetSetting.Mode));
                    break;

                case GameModeEnabledSetting gameModeEnabledSetting:
                    ret.Add(new SetGamingModeOutgoingMessage(gameModeEnabledSetting.Enabled));
                    break;

                // Unhandled setting types are only logged, so the caller gets back an empty list.
                default:
                    Logger.E($"No OutgoingMessage for ProductSetting: {setting.GetType().Name}");
                    break;
            }
            
            return ret;
        }

        #endregion
    }
}
