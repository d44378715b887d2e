/*
 * Decides whether a setting written to the product matches the one read back afterwards. Game
 * presets are compared here by Subtype; every other type, and a game preset whose Subtype has no
 * case, goes to the base comparison.
 */
using RENNONOR.Products.Settings;
using RENNONOR.Products.S700v2.DIAGMessages;
using RENNONOR.Products.Workflows.Tasks;
using RENNONOR.Products.S700v2.Settings;

namespace RENNONOR.Products.S700v2.Workflows.Tasks {
    public class VerifySettingTask : Products.Workflows.Tasks.VerifySettingTask {
        public VerifySettingTask() {
        }

        protected override bool VerifySetting(ProductSetting appliedSetting, ProductSetting readSetting) {
            switch (appliedSetting) {
                    case GamePresetSetting gamePresetSetting: {
                            // The read setting is cast without a check, so it must also be a
                            // GamePresetSetting; another type throws InvalidCastException, and
                            // null throws once a property is read, which PREVIEW_CUSTOM never
                            // does.
                            var appliedGamePresetSetting = (GamePresetSetting)appliedSetting;
                            var readGamePresetSetting = (GamePresetSetting)readSetting;
                            switch (appliedGamePresetSetting.Subtype) {
                                case GamePresetSetting.SUBTYPE.ACTIVATE: {
                                        // ACTIVATE passes when the modes match, whatever the EQ
                                        // levels.
                                        return readGamePresetSetting.Mode == appliedGamePresetSetting.Mode;
                                    }

                                case GamePresetSetting.SUBTYPE.STORE_CUSTOM: {
                                        var readHigh = readGamePresetSetting.SerializedCustomEQHigh;
                                        var readMid = readGamePresetSetting.SerializedCustomEQMid;
                                        var readLow = readGamePresetSetting.SerializedCustomEQLow;
                                        var appliedHigh = appliedGamePresetSetting.SerializedCustomEQHigh;
                                        var appliedMid = appliedGamePresetSetting.SerializedCustomEQMid;
                                        var appliedLow = appliedGamePresetSetting.SerializedCustomEQLow;
                                        // Values are compared in serialized form, so two float
                                        // levels that serialize to the same values count as equal
                                        // even when the floats differ slightly.
                                        return (readHigh == appliedHigh) && (readMid == appliedMid) && (readLow == appliedLow);
                                    }

                                case GamePresetSetting.SUBTYPE.PREVIEW_CUSTOM: {
                                        return true; // this cannot be verified; it is assumed that it works if the Store Custom works
                                    }
                            }

                            // Reached only for a Subtype without a case, which then uses the base
                            // comparison below.
                            break;
                        }
                }

            return base.VerifySetting(appliedSetting, readSetting);
        }
    }
}
