/*
 * Restores the default button mapping. The constructor seeds the 'setting' input with a
 * ButtonFunctionsSetting built from ButtonFunctions.DefaultButtonFunctions(), and
 * MessagesForSetting builds a single button-config message from a second call to the same method.
 */
using System.Collections.Generic;
using RENNONOR.Core.Products.Air.IOMessages.Audiowise.CS;
using RENNONOR.Core.Products.Air.Settings;
using RENNONOR.Core.Products.IOMessages;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Workflows.Tasks;

namespace RENNONOR.Core.Products.Air.Workflows.Tasks
{
    public class RestoreButtonFunctinosDefaultsTask : ApplyIOMessageSettingsTask
    {
        public RestoreButtonFunctinosDefaultsTask()
        {
            StaticInput["setting"] = new ButtonFunctionsSetting(
                ButtonFunctions.DefaultButtonFunctions()
            );
        }

        protected override  List<OutgoingIOMessage> MessagesForSetting(ProductSetting setting)
        {
            List<OutgoingIOMessage> list = new List<OutgoingIOMessage>();

            // The setting argument is ignored, so the message is always built from the defaults,
            // matching the seeded input.
            ButtonFunctions functions = ButtonFunctions.DefaultButtonFunctions();
            // The message constructor takes the gestures by position: five left entries, then the
            // same five for the right. Reordering these arguments would map actions to the wrong
            // gestures.
            list.Add(
                 new SetButtonConfigOutgoingMessage(
                     functions.LeftSinglePress,
                     functions.LeftDoublePress,
                     functions.LeftTripplePress,
                     functions.LeftHold2Seconds,
                     functions.LeftDoublePressThenLongHold,

                     functions.RightSinglePress,
                     functions.RightDoublePress,
                     functions.RightTripplePress,
                     functions.RightHold2Seconds,
                     functions.RightDoublePressThenLongHold
                     )
            );

            return list;
        }
    }
}
