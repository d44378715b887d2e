/*
 * Checks that a game preset setting read back from the device matches the one applied, judged by
 * subtype. Other setting types, and preset subtypes not listed, fall through to the base check.
 */
using RENNONOR.Core.Products.S700v2.Settings;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Utilities;

namespace RENNONOR.Core.Products.S700v2.Workflows.Tasks {
    public class VerifySettingTask : Products.Workflows.Tasks.VerifySettingTask {

        protected override bool VerifySetting(ProductSetting appliedSetting, ProductSetting readSetting) {
            if (appliedSetting is GamePresetSetting) {
                var appliedGamePresetSetting = (GamePresetSetting)appliedSetting;
                // The cast assumes the read-back setting is also a GamePresetSetting and throws
                // otherwise.
                var readGamePresetSetting = (GamePresetSetting)readSetting;
                if (appliedGamePresetSetting.Subtype == GamePresetSetting.SUBTYPE.ACTIVATE) {
                    // Activation passes when the modes match, whatever the custom bands hold.
                    return readGamePresetSetting.Mode == appliedGamePresetSetting.Mode;
                }
                else if (appliedGamePresetSetting.Subtype == GamePresetSetting.SUBTYPE.STORE_CUSTOM) {
                    // Each applied local holds the read value and each read local holds the
                    // applied value. Equality is symmetric, so the method still returns true only
                    // when all three serialized bands match.
                    var appliedHigh = readGamePresetSetting.SerializedCustomEQHigh;
                    var appliedMid = readGamePresetSetting.SerializedCustomEQMid;
                    var appliedLow = readGamePresetSetting.SerializedCustomEQLow;
                    var readHigh = appliedGamePresetSetting.SerializedCustomEQHigh;
                    var readMid = appliedGamePresetSetting.SerializedCustomEQMid;
                    var readLow = appliedGamePresetSetting.SerializedCustomEQLow;
                    return appliedHigh == readHigh && appliedMid == readMid && appliedLow == readLow;                
                }
                else if (appliedGamePresetSetting.Subtype == GamePresetSetting.SUBTYPE.PREVIEW_CUSTOM) {
                    // Preview always passes, whatever the device reports.
                    return true;
                }
            }
            return base.VerifySetting(appliedSetting, readSetting);
        }
    }
}
