/*
 * Holds the function assigned to each of five gestures on the left and right buttons, and checks a
 * mapping before it is used. IsValid tests each side's five values against the list from
 * AllDisallowedFunctions and against the values already seen on that side. A side may not repeat a
 * function, but the two sides are checked separately and may share functions.
 * DefaultButtonFunctions puts the same five functions on both sides, a mapping that passes
 * IsValid. Equals, GetHashCode and the operators compare all ten slots, so two instances with the
 * same mapping count as equal.
 */
using System;
using System.Collections.Generic;

namespace RENNONOR.Core.Products.Air
{
    public class ButtonFunctions
    {
        /// <summary>
        /// Left gesture slots; IsValid requires these five to hold five different values, none of
        /// them from the disallowed list.
        /// </summary>
        public BUTTON_FUNCTION LeftSinglePress { get; set; }
        public BUTTON_FUNCTION LeftDoublePress { get; set; }
        public BUTTON_FUNCTION LeftTripplePress { get; set; }
        public BUTTON_FUNCTION LeftHold2Seconds { get; set; }
        public BUTTON_FUNCTION LeftDoublePressThenLongHold { get; set; }

        public BUTTON_FUNCTION RightSinglePress { get; set; }
        public BUTTON_FUNCTION RightDoublePress { get; set; }
        public BUTTON_FUNCTION RightTripplePress { get; set; }
        public BUTTON_FUNCTION RightHold2Seconds { get; set; }
        public BUTTON_FUNCTION RightDoublePressThenLongHold { get; set; }

        /// <summary>
        /// Leaves every slot at the enum's default (zero) value until properties are set;
        /// DefaultButtonFunctions fills the slots through an object initializer after this
        /// constructor runs.
        /// </summary>
        public ButtonFunctions() { }

        /// <summary>
        /// Takes the five left values and then the five right values in property order. The
        /// ShortHold and LongHold parameters fill the Hold2Seconds and DoublePressThenLongHold
        /// properties. No check runs here, so call IsValid on the result.
        /// </summary>
        public ButtonFunctions(BUTTON_FUNCTION leftSinglePress, BUTTON_FUNCTION leftDoublePress, BUTTON_FUNCTION leftTripplePress,
                               BUTTON_FUNCTION leftShortHold, BUTTON_FUNCTION leftLongHold, BUTTON_FUNCTION rightSinglePress,
                               BUTTON_FUNCTION rightDoublePress, BUTTON_FUNCTION rightTripplePress, BUTTON_FUNCTION rightShortHold,
                               BUTTON_FUNCTION rightLongHold)
        {
            LeftSinglePress = leftSinglePress;
            LeftDoublePress = leftDoublePress;
            LeftTripplePress = leftTripplePress;
            LeftHold2Seconds = leftShortHold;
            LeftDoublePressThenLongHold = leftLongHold;

            RightSinglePress = rightSinglePress;
            RightDoublePress = rightDoublePress;
            RightTripplePress = rightTripplePress;
            RightHold2Seconds = rightShortHold;
            RightDoublePressThenLongHold = rightLongHold;
        }

        /// <summary>
        /// Returns false at the first slot, left side first, whose value is disallowed or already
        /// seen on the same side, logging that value; it returns true once all ten slots pass. For
        /// example, PLAY_PAUSE on both LeftSinglePress and LeftDoublePress fails on the second
        /// slot, while PLAY_PAUSE on LeftSinglePress and RightSinglePress passes. A value found in
        /// neither AllDisallowedFunctions nor AllAllowedFunctions is not rejected, because only the
        /// disallowed list is consulted.
        /// </summary>
        public bool IsValid()
        {
            // 1. Left Validation
            var allLeftAssignments = new List<BUTTON_FUNCTION> { LeftSinglePress, LeftDoublePress, LeftTripplePress, LeftHold2Seconds, LeftDoublePressThenLongHold };
            // Built once and shared by both side checks.
            var allDisallowedFunctions = AllDisallowedFunctions();
            var uniqueLeft = new HashSet<BUTTON_FUNCTION>();

            foreach(var leftAssignment in allLeftAssignments)
            {
                // Either reason for rejection, a disallowed value or a repeat on this side,
                // produces the same log line and the same false result.
                if (allDisallowedFunctions.Contains(leftAssignment) || uniqueLeft.Contains(leftAssignment))
                {
                    Logger.E($"{leftAssignment} assigned to two or more left taps!");
                    return false;
                }
                // Added only after the value passes, so the set holds exactly the values seen so
                // far on this side.
                uniqueLeft.Add(leftAssignment);
            }

            // 2. Right Validation
            allLeftAssignments.Clear();
            // The variables are reused for the right side; the fresh set keeps left values from
            // counting as repeats on the right.
            allLeftAssignments = new List<BUTTON_FUNCTION> { RightSinglePress, RightDoublePress, RightTripplePress, RightHold2Seconds, RightDoublePressThenLongHold };
            uniqueLeft = new HashSet<BUTTON_FUNCTION>();

            foreach (var leftAssignment in allLeftAssignments)
            {
                if (allDisallowedFunctions.Contains(leftAssignment) || uniqueLeft.Contains(leftAssignment))
                {
                    Logger.E($"{leftAssignment} assigned to two or more right taps!");
                    return false;
                }
                uniqueLeft.Add(leftAssignment);
            }


            return true;
        }


        /// <summary>
        /// Returns a new instance on each call, so callers can change it without affecting later
        /// defaults.
        /// </summary>
        public static ButtonFunctions DefaultButtonFunctions()
        {
            return new ButtonFunctions
            {
                LeftSinglePress = BUTTON_FUNCTION.PLAY_PAUSE,
                LeftDoublePress = BUTTON_FUNCTION.NEXT_TRACK,
                LeftTripplePress = BUTTON_FUNCTION.PREVIOUS_TRACK,
                LeftHold2Seconds = BUTTON_FUNCTION.VOICE_RECOGNITION,
                LeftDoublePressThenLongHold = BUTTON_FUNCTION.TOGGLE_GAMING_MODE,

                RightSinglePress = BUTTON_FUNCTION.PLAY_PAUSE,
                RightDoublePress = BUTTON_FUNCTION.NEXT_TRACK,
                RightTripplePress = BUTTON_FUNCTION.PREVIOUS_TRACK,
                RightHold2Seconds = BUTTON_FUNCTION.VOICE_RECOGNITION,
                RightDoublePressThenLongHold = BUTTON_FUNCTION.TOGGLE_GAMING_MODE

            };
        }

        /// <summary>
        /// Lists the five functions the defaults use; IsValid never reads this list.
        /// </summary>
        public static List<BUTTON_FUNCTION> AllAllowedFunctions()
        {
            return new List<BUTTON_FUNCTION>
            {
                BUTTON_FUNCTION.PLAY_PAUSE,
                BUTTON_FUNCTION.NEXT_TRACK,
                BUTTON_FUNCTION.PREVIOUS_TRACK,
                BUTTON_FUNCTION.VOICE_RECOGNITION,
                BUTTON_FUNCTION.TOGGLE_GAMING_MODE
            };
        }

        /// <summary>
        /// An instance method, though it reads no fields; each call builds a new list.
        /// </summary>
        public List<BUTTON_FUNCTION> AllDisallowedFunctions()
        {
            return new List<BUTTON_FUNCTION>
            {
                BUTTON_FUNCTION.NONE,
                BUTTON_FUNCTION.SAMPLE_EQ,
                BUTTON_FUNCTION.SAMPLE_AUDIO_SETTING,
                BUTTON_FUNCTION.SAMPLE_ANC,
                BUTTON_FUNCTION.SAMPLE_ASSISTIVE_HEARING,
                BUTTON_FUNCTION.MAX_VOLUME,
                BUTTON_FUNCTION.MIN_VOLUME,
                BUTTON_FUNCTION.LANGUAGE_CHANGE
            };
        }

        /// <summary>
        /// Compares all ten slots by value. Returns false for null or for any object that is not a
        /// ButtonFunctions, because the is test fails in both cases.
        /// </summary>
        public override bool Equals(object another)
        {
            if(another is ButtonFunctions)
                return (LeftSinglePress == ((ButtonFunctions)another).LeftSinglePress &&
                        LeftDoublePress == ((ButtonFunctions)another).LeftDoublePress &&
                        LeftTripplePress == ((ButtonFunctions)another).LeftTripplePress &&
                        LeftHold2Seconds == ((ButtonFunctions)another).LeftHold2Seconds &&
                        LeftDoublePressThenLongHold == ((ButtonFunctions)another).LeftDoublePressThenLongHold &&
                        RightSinglePress == ((ButtonFunctions)another).RightSinglePress &&
                        RightDoublePress == ((ButtonFunctions)another).RightDoublePress &&
                        RightTripplePress == ((ButtonFunctions)another).RightTripplePress &&
                        RightHold2Seconds == ((ButtonFunctions)another).RightHold2Seconds &&
                        RightDoublePressThenLongHold == ((ButtonFunctions)another).RightDoublePressThenLongHold
                        );
                else return false;
        }

        public override int GetHashCode()
        {
            // Weights the slots 1 through 10 so that the same values in different slots usually
            // hash differently. For example, if every slot cast to 1, the result would be
            // 1+2+...+10 = 55. Equal instances have equal fields and therefore equal hashes.
            return (byte)LeftSinglePress + (byte)LeftDoublePress * 2 + (byte)LeftTripplePress * 3 + (byte)LeftHold2Seconds * 4 + (byte)LeftDoublePressThenLongHold * 5 + (byte)RightSinglePress * 6
                + (byte)RightDoublePress * 7 + (byte)RightTripplePress * 8 + (byte)RightHold2Seconds * 9 + (byte)RightDoublePressThenLongHold * 10;
        }

        public override string ToString()
        {
            // Placeholder 0 is the runtime type name, so a subclass prints its own name.
            return string.Format("<{0}>: LeftSinglePress: {1}, LeftDoublePress: {2}, LeftTripplePress: {3}, LeftHold2Seconds: {4}, LeftDoublePressThenLongHold: {5}, RightSinglePress: {6}, RightDoublePress: {7}, RightTripplePress: {8}, RightHold2Seconds: {9}, RightDoublePressThenLongHold: {10}",
                                 GetType().Name, LeftSinglePress, LeftDoublePress, LeftTripplePress, LeftHold2Seconds, LeftDoublePressThenLongHold, RightSinglePress, RightDoublePress, RightTripplePress, RightHold2Seconds, RightDoublePressThenLongHold);
        }

        /// <summary>
        /// Tests lhs for null first so that Equals is never called on null. Two nulls are equal,
        /// and a null right side reaches Equals, which returns false.
        /// </summary>
        public static bool operator ==(ButtonFunctions lhs, ButtonFunctions rhs) => lhs is null ? rhs is null : lhs.Equals(rhs);
        /// <summary>
        /// Mirrors the == operator with each result negated.
        /// </summary>
        public static bool operator !=(ButtonFunctions lhs, ButtonFunctions rhs) => lhs is null ? !(rhs is null) : !lhs.Equals(rhs);
    }
}
