using System;

namespace RENNONOR.Core.Products.S700v2.IOMessages.DIAG
{
    /// <summary>
    /// The MPP (Quick7 MPP receiver) settings reply: the S700v2 fields, then the raw TX state
    /// (IO_TX_STATE_COMMON, or IO_TX_STATE_MPP_107 from firmware 1.0.7 on; GetMPPDIAGSettingsTask
    /// maps it) and the remapped encoder and button function of each transmitter mode.
    /// </summary>
    public class GetMPPSettingsIncomingMessage : Get700v2SettingsIncomingMessage
    {
        public const int TX_STATE_INDEX = 21;
        public const int PC_MODE_ENCODER_FUNCTION_INDEX = 22;
        public const int CONSOLE_MODE_ENCODER_FUNCTION_INDEX = 23;
        public const int PC_MODE_BUTTON_FUNCTION_INDEX = 24;
        public const int CONSOLE_MODE_BUTTON_FUNCTION_INDEX = 25;

        public byte TXState => Payload[TX_STATE_INDEX];
        public MPP_REMAPPABLE_ENCODER_FUNCTION PCModeRemappableEncoderFunction => (MPP_REMAPPABLE_ENCODER_FUNCTION)Payload[PC_MODE_ENCODER_FUNCTION_INDEX];
        public MPP_REMAPPABLE_ENCODER_FUNCTION ConsoleModeRemappableEncoderFunction => (MPP_REMAPPABLE_ENCODER_FUNCTION)Payload[CONSOLE_MODE_ENCODER_FUNCTION_INDEX];
        public MPP_REMAPPABLE_BUTTON_FUNCTION PCModeRemappableButtonFunction => (MPP_REMAPPABLE_BUTTON_FUNCTION)Payload[PC_MODE_BUTTON_FUNCTION_INDEX];
        public MPP_REMAPPABLE_BUTTON_FUNCTION ConsoleModeRemappableButtonFunction => (MPP_REMAPPABLE_BUTTON_FUNCTION)Payload[CONSOLE_MODE_BUTTON_FUNCTION_INDEX];
    }

    /// <summary>
    /// The same request as the S700v2 one (0xA1 / 0x20); an MPP receiver answers it with the
    /// longer reply above.
    /// </summary>
    public class GetMPPSettingsOutgoingMessage : Get700v2SettingsOutgoingMessage
    {
        public override Type ResponseMessageType
        {
            get { return typeof(GetMPPSettingsIncomingMessage); }
        }
    }
}
