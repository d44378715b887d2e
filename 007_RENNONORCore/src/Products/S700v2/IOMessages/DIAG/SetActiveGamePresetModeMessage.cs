using System;
using RENNONOR.Core.Products.IOMessages.DIAG;

namespace RENNONOR.Core.Products.S700v2.IOMessages.DIAG
{
    /// <summary>
    /// The answer to SetActiveGamePresetModeOutgoingMessage: payload[0] = the game preset mode the
    /// headset now plays.
    /// </summary>
    public class SetActiveGamePresetModeIncomingMessage : IncomingDIAGMessage
    {
        public GAME_PRESET_MODE Mode => (GAME_PRESET_MODE)Payload[0];
    }

    /// <summary>
    /// Makes a game preset the active one: application command 0xA1, sub-command
    /// SET_ACTIVE_GAME_PRESET_MODE (0x78), payload[0] = the GAME_PRESET_MODE byte (CUSTOM plays
    /// stored custom slot 1).
    /// </summary>
    public class SetActiveGamePresetModeOutgoingMessage : OutgoingDIAGMessage
    {
        public GAME_PRESET_MODE Mode { get; set; }

        public override byte CommandID
        {
            get { return (byte)Constants.COMMAND_ID.SET_ACTIVE_GAME_PRESET_MODE; }
        }

        public override byte SubCommandID
        {
            get { return (byte)Constants.APP_COMMAND_SUBCOMMAND_ID.SET_ACTIVE_GAME_PRESET_MODE; }
        }

        public override Type ResponseMessageType
        {
            get { return typeof(SetActiveGamePresetModeIncomingMessage); }
        }

        public override byte[] Payload
        {
            get
            {
                byte[] payload = base.Payload;
                payload[0] = (byte)Mode;
                return payload;
            }
        }

        public SetActiveGamePresetModeOutgoingMessage(GAME_PRESET_MODE mode)
        {
            Mode = mode;
        }
    }
}
