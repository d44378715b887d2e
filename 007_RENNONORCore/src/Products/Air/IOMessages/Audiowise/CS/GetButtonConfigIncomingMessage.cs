using RENNONOR.Core.Products.IOMessages;

namespace RENNONOR.Core.Products.Air.IOMessages.Audiowise.CS
{
    /// <summary>
    /// A <see cref="IncomingAWCSMessage" /> sub-type defining incoming get button config messages.
    /// </summary>
    public class GetButtonConfigIncomingMessage : IncomingAWCSMessage
    {
        /// <summary>
        /// Functionality on left earphone, single press.
        /// </summary>
        /// <value>The value described above.</value>
        public BUTTON_FUNCTION LeftSinglePress { get { return (BUTTON_FUNCTION)Payload[0]; } }


        /// <summary>
        /// Functionality on left earphone, double press.
        /// </summary>
        /// <value>The value described above.</value>
        public BUTTON_FUNCTION LeftDoublePress { get { return (BUTTON_FUNCTION)Payload[1]; } }


        /// <summary>
        /// Functionality on left earphone, triple press.
        /// </summary>
        /// <value>The value described above.</value>
        public BUTTON_FUNCTION LeftTripplePress { get { return (BUTTON_FUNCTION)Payload[2]; } }


        /// <summary>
        /// Functionality on left earphone, 2-seconds hold.
        /// </summary>
        /// <value>The value described above.</value>
        public BUTTON_FUNCTION LeftHold2Seconds { get { return (BUTTON_FUNCTION)Payload[3]; } }


        /// <summary>
        /// Functionality on left earphone, double press then hold long.
        /// </summary>
        /// <value>The value described above.</value>
        public BUTTON_FUNCTION LeftDoublePressThenLongHold { get { return (BUTTON_FUNCTION)Payload[4]; } }


        /// <summary>
        /// Functionality on right earphone, single press.
        /// </summary>
        /// <value>The value described above.</value>
        public BUTTON_FUNCTION RightSinglePress { get { return (BUTTON_FUNCTION)Payload[5]; } }


        /// <summary>
        /// Functionality on right earphone, double press.
        /// </summary>
        /// <value>The value described above.</value>
        public BUTTON_FUNCTION RightDoublePress { get { return (BUTTON_FUNCTION)Payload[6]; } }


        /// <summary>
        /// Functionality on right earphone, triple press.
        /// </summary>
        /// <value>The value described above.</value>
        public BUTTON_FUNCTION RightTripplePress { get { return (BUTTON_FUNCTION)Payload[7]; } }


        /// <summary>
        /// Functionality on right earphone, 2-seconds hold.
        /// </summary>
        /// <value>The value described above.</value>
        public BUTTON_FUNCTION RightHold2Seconds { get { return (BUTTON_FUNCTION)Payload[8]; } }


        /// <summary>
        /// Functionality on right earphone, double press then hold long.
        /// </summary>
        /// <value>The value described above.</value>
        public BUTTON_FUNCTION RightDoublePressThenLongHold { get { return (BUTTON_FUNCTION)Payload[9]; } }


        /// <summary>
        /// Converts the value of this instance to its equivalent string representation.
        /// </summary>
        /// <returns>The string representation of the value of this instance.</returns>
        public override string ToString()
        {
            // Every gesture property reads Payload again, so this builds the payload ten times
            // over; a reply shorter than ten bytes throws here.
            return $"<{GetType().Name}> LeftSinglePress: {LeftSinglePress}, LeftDoublePress: {LeftDoublePress}, LeftTripplePress: {LeftTripplePress}, LeftHold2Seconds: {LeftHold2Seconds}" +
                $", LeftDoublePressThenLongHold: {LeftDoublePressThenLongHold}, RightSinglePress: {RightSinglePress}, RightDoublePress: {RightDoublePress}" +
                $", RightTripplePress: {RightTripplePress}, RightHold2Seconds: {RightHold2Seconds}, RightDoublePressThenLongHold: {RightDoublePressThenLongHold}";
        }
    }
}
