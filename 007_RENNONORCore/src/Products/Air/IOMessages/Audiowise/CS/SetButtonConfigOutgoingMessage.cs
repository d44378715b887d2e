using System;
using RENNONOR.Core.Products.IOMessages;

namespace RENNONOR.Core.Products.Air.IOMessages.Audiowise.CS
{
    /// <summary>
    /// A <see cref="OutgoingAWCSMessage" /> sub-type defining Audiowise set button config messages to the device.
    /// </summary>
    public class SetButtonConfigOutgoingMessage : OutgoingAWCSMessage
    {
        /// <summary>
        /// Functionality on left earphone, single press.
        /// </summary>
        /// <value>The value described above.</value>
        public BUTTON_FUNCTION LeftSinglePress { get; set; }


        /// <summary>
        /// Functionality on left earphone, double press.
        /// </summary>
        /// <value>The value described above.</value>
        public BUTTON_FUNCTION LeftDoublePress { get; set; }


        /// <summary>
        /// Functionality on left earphone, triple press.
        /// </summary>
        /// <value>The value described above.</value>
        public BUTTON_FUNCTION LeftTripplePress { get; set; }


        /// <summary>
        /// Functionality on left earphone, 2-seconds hold.
        /// </summary>
        /// <value>The value described above.</value>
        public BUTTON_FUNCTION LeftHold2Seconds { get; set; }


        /// <summary>
        /// Functionality on left earphone, double press then hold long.
        /// </summary>
        /// <value>The value described above.</value>
        public BUTTON_FUNCTION LeftDoublePressThenLongHold { get; set; }


        /// <summary>
        /// Functionality on right earphone, single press.
        /// </summary>
        /// <value>The value described above.</value>
        public BUTTON_FUNCTION RightSinglePress { get; set; }


        /// <summary>
        /// Functionality on right earphone, double press.
        /// </summary>
        /// <value>The value described above.</value>
        public BUTTON_FUNCTION RightDoublePress { get; set; }

        /// <summary>
        /// Functionality on right earphone, triple press.
        /// </summary>
        /// <value>The value described above.</value>
        public BUTTON_FUNCTION RightTripplePress { get; set; }

        /// <summary>
        /// Functionality on right earphone, 2-seconds hold.
        /// </summary>
        /// <value>The value described above.</value>
        public BUTTON_FUNCTION RightHold2Seconds { get; set; }

        /// <summary>
        /// Functionality on right earphone, double press then hold long.
        /// </summary>
        /// <value>The value described above.</value>
        public BUTTON_FUNCTION RightDoublePressThenLongHold { get; set; }


        /// <summary>
        /// See <seealso cref="OutgoingAWCSMessage.SetCMD_Mask"/>.
        /// </summary>
        public override byte SetCMD_Mask { get { return 0x80; } }

        /// <summary>
        /// See <seealso cref="OutgoingAWCSMessage.CommandGroup_Mask"/>.
        /// </summary>
        public override byte CommandGroup_Mask { get { return 0x00; } }

        /// <summary>
        /// See <seealso cref="OutgoingAWCSMessage.CommandID"/>.
        /// </summary>
        public override byte CommandID { get { return 0x40; } }

        /// <summary>
        /// See <seealso cref="OutgoingAWCSMessage.PayloadLength"/>.
        /// </summary>
        public override byte PayloadLength { get { return 0x0A; } }

        /// <summary>
        /// See <seealso cref="OutgoingIOMessage.ResponseMessageType"/>.
        /// </summary>
        public override Type ResponseMessageType { get { return typeof(SetButtonConfigIncomingMessage); } }


        /// <inheritdoc cref="IOMessage.Payload"/>
        public override byte[] Payload
        {
            get
            {
                // Ten bytes, in a fixed order: five left-bud gestures, then five right-bud
                // gestures in the same order, matching the offsets GetButtonConfigIncomingMessage
                // reads back.
                byte[] p = new byte[PayloadLength];

                // Each BUTTON_FUNCTION is cast to a single byte, so its values must fit in 0 to
                // 255.
                p[0] = (byte)LeftSinglePress;
                p[1] = (byte)LeftDoublePress;
                p[2] = (byte)LeftTripplePress;
                p[3] = (byte)LeftHold2Seconds;
                p[4] = (byte)LeftDoublePressThenLongHold;
                p[5] = (byte)RightSinglePress;
                p[6] = (byte)RightDoublePress;
                p[7] = (byte)RightTripplePress;
                p[8] = (byte)RightHold2Seconds;
                p[9] = (byte)RightDoublePressThenLongHold;

                return p;
            }
        }


        /// <summary>
        /// Construct with redefinition of gestures.
        /// </summary>
        /// <param name="leftSinglePress"> Functionality on left earphone, single press. </param>
        /// <param name="leftDoublePress"> Functionality on left earphone, double press. </param>
        /// <param name="leftTripplePress"> Functionality on left earphone, triple press. </param>
        /// <param name="leftHold2Seconds"> Functionality on left earphone, 2-seconds hold. </param>
        /// <param name="leftDoublePressThenLongHold"> Functionality on left earphone, double press then hold long.</param>
        /// <param name="rightSinglePress"> Functionality on right earphone, single press. </param>
        /// <param name="rightDoublePress"> Functionality on right earphone, double press. </param>
        /// <param name="rightTripplePress"> Functionality on right earphone, triple press. </param>
        /// <param name="rightHold2Seconds"> Functionality on right earphone, 2-seconds hold. </param>
        /// <param name="rightDoublePressThenLongHold"> Functionality on right earphone, double press then hold long. </param>
        public SetButtonConfigOutgoingMessage(BUTTON_FUNCTION leftSinglePress, BUTTON_FUNCTION leftDoublePress, BUTTON_FUNCTION leftTripplePress, BUTTON_FUNCTION leftHold2Seconds, BUTTON_FUNCTION leftDoublePressThenLongHold,
            BUTTON_FUNCTION rightSinglePress, BUTTON_FUNCTION rightDoublePress, BUTTON_FUNCTION rightTripplePress, BUTTON_FUNCTION rightHold2Seconds, BUTTON_FUNCTION rightDoublePressThenLongHold) : base()
        {
            // All ten gestures must be given together, because the device receives the whole table
            // in one message and not single entries.
            LeftSinglePress = leftSinglePress;
            LeftDoublePress = leftDoublePress;
            LeftTripplePress = leftTripplePress;
            LeftHold2Seconds = leftHold2Seconds;
            LeftDoublePressThenLongHold = leftDoublePressThenLongHold;
            RightSinglePress = rightSinglePress;
            RightDoublePress = rightDoublePress;
            RightTripplePress = rightTripplePress;
            RightHold2Seconds = rightHold2Seconds;
            RightDoublePressThenLongHold = rightDoublePressThenLongHold;
        }


        /// <summary>
        /// Converts the value of this instance to its equivalent string representation.
        /// </summary>
        /// <returns>The string representation of the value of this instance.</returns>
        public override string ToString()
        {
            return $"<{GetType().Name}> LeftSinglePress: {LeftSinglePress}, LeftDoublePress: {LeftDoublePress}, LeftTripplePress: {LeftTripplePress}, LeftHold2Seconds: {LeftHold2Seconds}" +
                $", LeftDoublePressThenLongHold: {LeftDoublePressThenLongHold}, RightSinglePress: {RightSinglePress}, RightDoublePress: {RightDoublePress}" +
                $", RightTripplePress: {RightTripplePress}, RightHold2Seconds: {RightHold2Seconds}, RightDoublePressThenLongHold: {RightDoublePressThenLongHold}";
        }
    }

}
