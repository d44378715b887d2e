/*
 * Checks that a setting applied to a Halo device matches what was read back, building on the
 * shared VerifySettingTask. StartExecution takes the applied setting and the read-back set from
 * the input and skips the check when the setting needs no verification. Otherwise it finds the
 * read-back entry of exactly the same type, links game basic EQ values with the treble, bass and
 * dialog levels in the set, and calls VerifySetting. VerifySetting sends NBand EQ, read-only EQ
 * mode and float level settings to their own comparisons and leaves all others to the base. A
 * mismatch, or no matching read-back entry, fails non-terminally.
 */
using RENNONOR.Core.Products.Halo.Settings;
using RENNONOR.Core.Products.Halo.Settings.NBand;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Workflows.Tasks;
using Error = RENNONOR.Core.Error;

namespace RENNONOR.Core.Products.Halo.Workflows.Tasks
{
    public class VerifySettingTask : Products.Workflows.Tasks.VerifySettingTask
    {
        #region NBand

        /// <summary>
        /// Compares NBand EQ settings according to how the change was made, as given by EQOrigin on
        /// the applied setting. Both arguments are cast, so both must be NBandEQSetting.
        /// </summary>
        protected virtual bool VerifyNBandSetting(ProductSetting appliedSetting, ProductSetting readSetting)
        {
            var appliedNBandSetting = (NBandEQSetting) appliedSetting;
            var readNBandSetting = (NBandEQSetting) readSetting;
            switch (appliedNBandSetting.EQOrigin)
            {
                case NBandEQSetting.EQ_ORIGIN.APPLY_PREVIEW:
                    //Preview
                    var firstBand = appliedNBandSetting.Active.FirstValidBand();
                    byte? appliedPreviewedBandValue =
                        NBandEQSetting.SerializedBand(appliedNBandSetting.Active.BandValueAtIndex(firstBand.Item1));
                    byte? readPreviewedBandValue =
                        NBandEQSetting.SerializedBand(readNBandSetting.Active.BandValueAtIndex(firstBand.Item1));
                    return (int?) appliedPreviewedBandValue == (int?) readPreviewedBandValue;
                // Restoring or selecting a preset compares the whole active presets.
                case NBandEQSetting.EQ_ORIGIN.APPLY_RESTORE:
                case NBandEQSetting.EQ_ORIGIN.APPLY_SELECT:
                    //Switching
                    return NBandEQSetting.ArePresetsEquals(appliedNBandSetting.Active, readNBandSetting.Active);
                case NBandEQSetting.EQ_ORIGIN.APPLY_SAVE:
                    //Save
                    byte? index = appliedNBandSetting.Active.Index;
                    // After a save, the saved slot at the applied active preset's Index must have
                    // the same name, the same Index and an equal preset. Index must have a value,
                    // since .Value is read.
                    if (appliedNBandSetting.Active.Name.Equals(readNBandSetting.Saved[index.Value].Name))
                    {
                        if (appliedNBandSetting.Active.Index == readNBandSetting.Saved[index.Value].Index)
                        {
                            return NBandEQSetting.ArePresetsEquals(appliedNBandSetting.Active,
                                readNBandSetting.Saved[index.Value]);
                        }
                    }

                    return false;
                
                case NBandEQSetting.EQ_ORIGIN.APPLY_DELETE:
                    //Delete
                    byte? deletedIndex = appliedNBandSetting.Active.Index;
                    // After a delete, the result is whether the saved slot at the applied Index
                    // still has the applied active preset's name.
                    return appliedNBandSetting.Active.Name.Equals(readNBandSetting.Saved[deletedIndex.Value].Name);
                default:
                    
                    // An unsupported origin is only logged at info level. The Error is not raised,
                    // and verification returns false.
                    var error = new Error(GetType().ToString(), Error.CODE.INVALID_VALUE, $"Unsupported EQOrigin: {appliedNBandSetting.EQOrigin}");
                    Logger.I($"{error}");
                    return false;
            }
        }

        #endregion

        /// <summary>
        /// Succeeds only when the applied setting carries an AdvancedEQ, such as GetSettingsTask
        /// fills in from an NBand reply, and the != comparison reports the two settings as
        /// different.
        /// </summary>
        protected virtual bool VerifyReadOnlySetting(ReadOnlyEQModeSetting appliedSetting, ReadOnlyEQModeSetting readSetting)
        {
            return (appliedSetting.AdvancedEQ != null && appliedSetting != readSetting);
        }

        public VerifySettingTask() : base()
        {
        }

        protected override void StartExecution()
        {
            Logger.T("VerifySettingTask.StartExecution");

            // Copied to Output right away, so later steps see the applied setting whatever the
            // result.
            ProductSetting appliedSetting = (ProductSetting) FirstInputMatchingKey(CommonKeys.KEY_APPLIED_SETTING);

            Output[CommonKeys.KEY_APPLIED_SETTING] = appliedSetting;

            System.Collections.Generic.HashSet<ProductSetting> readbackSettings =
                (System.Collections.Generic.HashSet<ProductSetting>) FirstInputMatchingKey(CommonKeys.KEY_SETTINGS);

            // A setting that needs no verification still gets KEY_READBACK_SETTING when it is a
            // read-only EQ mode or NBand EQ type, set to the applied setting itself. For other
            // types the key stays unset.
            if (!appliedSetting.NeedsVerification)
            {
                Logger.I($"AppliedSetting {appliedSetting} doesn't need verification");
                //  Force read back type to be this type as verification things assume it is there (such as the RX's calibration check
                //  the ReadVerificationTask in test workflow.
                switch (appliedSetting)
                {
                    case ReadOnlyEQModeSetting _:
                        Output[CommonKeys.KEY_READBACK_SETTING] = appliedSetting;
                        break;

                    case NBandEQSetting _:
                        Output[CommonKeys.KEY_READBACK_SETTING] = appliedSetting;
                        break;
                }

                OnFinished();
                return;
            }

            foreach (ProductSetting readBackSetting in readbackSettings)
            {
                // Matching uses the exact runtime type, so a subclass or base class instance in
                // the set does not match. The first match ends the method.
                if (readBackSetting.GetType() == appliedSetting.GetType())
                {
                    // Fills the matched entry with related game EQ values before it is stored and
                    // compared.
                    AddGameBasiEQSlidersValues(readBackSetting, readbackSettings);
                    Output[CommonKeys.KEY_READBACK_SETTING] = readBackSetting;

                    if (VerifySetting(appliedSetting, readBackSetting))
                    {
                        Logger.I($"Setting verified.");
                        switch (readBackSetting)
                        {
                            // For read-only EQ mode, a verified result replaces the read-back with
                            // the applied setting, which holds the AdvancedEQ.
                            case ReadOnlyEQModeSetting _:
                                Output[CommonKeys.KEY_READBACK_SETTING] = appliedSetting;
                                break;
                        }

                        OnFinished();
                    }
                    else
                    {
                        // The failure is non-terminal (false), and Output keeps the read-back
                        // entry.
                        OnFailed(new Error(GetType().Name, Error.CODE.FAILED_VERIFICATION,
                                $"Applied setting failed to verify on read-back." +
                                $"  Applied: {appliedSetting}, Read-back: {readBackSetting}"),
                            false);
                    }

                    return;
                }
            }

            // Reached only when no read-back entry has the applied setting's type.
            OnFailed(new Error(GetType().Name, Error.CODE.FAILED_VERIFICATION,
                    $"LOGIC ERROR: Product setting could not be verified because read-back setting is absent."),
                false);
        }

        /// <summary>
        /// Changes entries of the read-back set in place. A GameBasicEQSetting takes the treble,
        /// bass and dialog levels and the EQ mode from the other settings in the set. A treble,
        /// bass or dialog level setting takes the EQ of a GameBasicEQSetting in the set. When a
        /// type appears more than once, the last one iterated wins.
        /// </summary>
        private void AddGameBasiEQSlidersValues(ProductSetting readSetting, System.Collections.Generic.HashSet<ProductSetting> readSettings)
        {
            if (readSetting is GameBasicEQSetting gameBasicEQ)
            {
                foreach (ProductSetting setting in readSettings)
                {
                    switch (setting)
                    {
                        case TrebleBoostLevelSetting trebleBoostLevel:
                            gameBasicEQ.TrebleBoosLevel = trebleBoostLevel.Level;
                            break;
                        case BassBoostLevelSetting bassBoostLevel:
                            gameBasicEQ.BassBoostLevel = bassBoostLevel.Level;
                            break;
                        case DialogBoostLevelSetting dialogBoostLevel:
                            gameBasicEQ.DialogBoostLevel = dialogBoostLevel.Level;
                            break;
                        case GameEQModeSetting gameEQMode:
                            gameBasicEQ.EQMode = gameEQMode.Mode;
                            break;

                    }
                }
            }

            if (readSetting is TrebleBoostLevelSetting treble)
            {
                foreach (ProductSetting setting in readSettings)
                {
                    if (setting is GameBasicEQSetting eq)
                    {
                        treble.GameBasicEQ = eq.EQ;
                    }
                }
            }

            if (readSetting is BassBoostLevelSetting bass)
            {
                foreach (ProductSetting setting in readSettings)
                {
                    if (setting is GameBasicEQSetting eq)
                    {
                        bass.GameBasicEQ = eq.EQ;
                    }
                }
            }

            if (readSetting is DialogBoostLevelSetting dialog)
            {
                foreach (ProductSetting setting in readSettings)
                {
                    if (setting is GameBasicEQSetting eq)
                    {
                        dialog.GameBasicEQ = eq.EQ;
                    }
                }
            }
        }

        /// <summary>
        /// The order of checks matters: NBand first, then read-only EQ mode when both sides have
        /// that type, then float levels by range. Any pair not caught, including an applied
        /// read-only EQ setting whose read-back has another type, falls through to the base
        /// comparison.
        /// </summary>
        protected override bool VerifySetting(ProductSetting appliedSetting, ProductSetting readSetting)
        {
            //  NBand doesn't work the same wayas compared to other settings

            if (appliedSetting is NBandEQSetting && readSetting is NBandEQSetting)
            {
                return VerifyNBandSetting(appliedSetting, readSetting);
            }

            if (appliedSetting is ReadOnlyEQModeSetting appliedReadOnlySetting)
            {
                if (readSetting is ReadOnlyEQModeSetting readReadOnlySetting)
                {
                    return VerifyReadOnlySetting(appliedReadOnlySetting, readReadOnlySetting);
                }
            }

            if (appliedSetting is FloatLevelSetting)
            {
                if (readSetting is FloatLevelSetting levelSetting)
                {
                    //  Range check
                    return levelSetting.EqualsRange(appliedSetting);
                }
            }

            return base.VerifySetting(appliedSetting, readSetting);
        }
    }
}
