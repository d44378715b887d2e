/*
 * Reads MPP settings over DIAG. The constructor swaps in the MPP request message, and Settings
 * takes the base set parsed from the reply and adds the TX state plus the PC and console encoder
 * and button functions. The product under the product input key, placed there by the MPP load
 * workflow, decides how the raw TX state byte is read.
 */
using System.Collections.Generic;
using RENNONOR.Core.Products.IOMessages.DIAG;
using RENNONOR.Core.Products.S700v2.IOMessages.DIAG;
using RENNONOR.Core.Products.S700v2.Quick7MPP;
using RENNONOR.Core.Products.S700v2.Settings;
using RENNONOR.Core.Products.Settings;

namespace RENNONOR.Core.Products.S700v2.Workflows.Tasks.Quick7MPP
{
    public class GetMPPDIAGSettingsTask : Get700v2DIAGSettingsTask
    {
        public GetMPPDIAGSettingsTask()
        {
            GetSettingsOutgoingMessage = new GetMPPSettingsOutgoingMessage();
        }

        protected override HashSet<ProductSetting> Settings(GetSettingsIncomingMessage msg)
        {
            var baseSettingSet = base.Settings(msg);

            var m = (GetMPPSettingsIncomingMessage)msg;
            var p = (Product)FirstInputMatchingKey("product");

            IOMessages.DIAG.Constants.TX_STATE state;

            // Only on a QuikMPPRXProduct with IsFW107 is the raw byte shifted down by one, with 0
            // and 1 both mapping to DISCONNECTED and raw 3 becoming 2; any other product, or none,
            // uses the byte unchanged.
            if (p is QuikMPPRXProduct && ((QuikMPPRXProduct)p).IsFW107)
            {
                if (m.TXState <= 1)
                    state = IOMessages.DIAG.Constants.TX_STATE.DISCONNECTED;
                else
                    state = (IOMessages.DIAG.Constants.TX_STATE)(byte)(m.TXState - 1);
            }
            else
                state = (IOMessages.DIAG.Constants.TX_STATE)m.TXState;

            // HashSet.Add keeps an existing equal setting and returns false, so entries already in
            // the base set win over duplicates.
            baseSettingSet.Add(new TXStateSetting(state));
            baseSettingSet.Add(new MPPPCModeRemappableEncoderFunctionSetting(m.PCModeRemappableEncoderFunction));
            baseSettingSet.Add(new MPPConsoleModeRemappableEncoderFunctionSetting(m.ConsoleModeRemappableEncoderFunction));
            baseSettingSet.Add(new MPPPCModeRemappableButtonFunctionSetting(m.PCModeRemappableButtonFunction));
            baseSettingSet.Add(new MPPConsoleModeRemappableButtonFunctionSetting(m.ConsoleModeRemappableButtonFunction));

            return baseSettingSet;
        }
    }
}
