/*
 * Device event with ID 0xE6 whose second payload byte is read either as a battery level or as a
 * connection flag. The buffer's third byte marks which of the two variants the message carries.
 */
using System;
using RENNONOR.Core.Products.IOMessages.DIAG;

namespace RENNONOR.Core.Products.Atlas.IOMessages.DIAG
{
    public class RXConnectionStatusAndBatteryLevelEventMessage : EventDIAGMessage
    {
        public enum VARIANT
        {
            RX_BATTERY_STATUS = 0x00,
            RX_CONNECTION_STATUS = 0x01,
        }
        public VARIANT Variant
        {
            get {
                // Buffer byte 2 equal to 0x03 marks a battery report; every other value is treated
                // as a connection report.
                if (Buffer[2] == 0x03)
                {
                    return VARIANT.RX_BATTERY_STATUS;
                }
                else
                {
                    return VARIANT.RX_CONNECTION_STATUS;
                }
            }
        }

        public byte BatteryLevel
        {
            get { return Payload[1]; }
        }

        public bool IsRXConnected
        {
            // Reads the same byte as BatteryLevel, so any nonzero value counts as connected; check
            // Variant to know which reading applies.
            get { return Payload[1] > 0; }
        }

        public override byte EventID
        {
            get { return 0xE6; }
        }
    }
}
