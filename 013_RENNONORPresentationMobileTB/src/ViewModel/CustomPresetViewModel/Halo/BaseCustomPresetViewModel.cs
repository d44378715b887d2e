/*
 * Backs a ten-band equalizer editor for one audio path of a HaloProduct. Slider commands compare
 * each new band value with the product's active preset for AudioPath and, on a difference, send a
 * preview built from all ten band properties. Product callbacks flow the other way and overwrite
 * the band properties when the active preset for AudioPath changes. SaveCommand overrides the
 * preset being edited or, below the product's limit, opens the naming dialog. OnAppearing and
 * OnDisappearing attach and detach this instance as the product's listener, so callbacks arrive
 * only between those calls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;
using RENNONOR.Core;
using RENNONOR.Core.Products.Halo;
using static RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;
using RENNONOR.Core.Products.Halo.Listeners;
using RENNONOR.Core.Products.Listeners;
using RENNONOR.Presentation.Mobile.ViewModel;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.CustomPresetViewModel.Halo
{
    public abstract partial class BaseCustomPresetViewModel : MobileObjectViewModel,
        IReconnectingSettingsListener, IHaloAdvancedEQSettingsListener
    {
        #region Private variables

        /// <summary>
        /// Driven by ShowLoadingProcess and HideLoadingProcess while the product reports
        /// reconnecting.
        /// </summary>
        private bool _isTXPairing;
        private string _eqName;
        private string _customPresetScreenTitle;
        private bool _isValidEQ;
        private bool _eqChanged;
        /// <summary>
        /// Slider values from 31.5 Hz up to 16 kHz. GetCurrentPreset packs them in this order, and
        /// OnActiveAdvancedEQChanged overwrites them from the product.
        /// </summary>
        private float _s31HzBand;
        private float _s63HzBand;
        private float _s125HzBand;
        private float _s250HzBand;
        private float _s500HzBand;
        private float _s1kHzBand;
        private float _s2kHzBand;
        private float _s4kHzBand;
        private float _s8kHzBand;
        private float _s16kHzBand;

        /// <summary>
        /// Each command is created on its first read and then reused, so a binding always gets the
        /// same object.
        /// </summary>
        private ICommand _onS31HzBandChanged;
        private ICommand _onS63HzBandChanged;
        private ICommand _onS125HzBandChanged;
        private ICommand _onS250HzBandChanged;
        private ICommand _onS500HzBandChanged;
        private ICommand _onS1kHzBandChanged;
        private ICommand _onS2kHzBandChanged;
        private ICommand _onS4kHzBandChanged;
        private ICommand _onS8kHzBandChanged;
        private ICommand _onS16kHzBandChanged;

        #endregion

        #region Getters & Setters

        /// <summary>
        /// May be null. The lifecycle, listener and slider paths return early in that case, but
        /// SaveCommand and ResetCommand use it without that check.
        /// </summary>
        protected HaloProduct HaloProduct { get; set; }
        protected AdvancedEQ CurrentCustomEQ { get; set; }
        /// <summary>
        /// Selects which active preset the slider commands compare against and which product
        /// callbacks are applied. It is also the path every built preset is tagged with.
        /// </summary>
        protected AUDIO_PATH AudioPath { get; set; }
        /// <summary>
        /// When true, SaveCommand overwrites the existing preset instead of asking for a new name.
        /// The saved confirmation dialog's middle callback clears it.
        /// </summary>
        protected bool IsUserEdittingPreset { get; set; }
        protected bool IsPreviewEnable { get; set; }
        #endregion

        #region Abstract Methods

        /// <summary>
        /// Leaves the screen; the saved confirmation dialog calls it with abortTransaction false.
        /// </summary>
        public abstract bool BackCommand(bool abortTransaction);

        #endregion

        #region Public Methods

        /// <summary>
        /// Assigning both listener slots points the product's callbacks at this instance and
        /// replaces whatever was set before; pair it with OnDisappearing.
        /// </summary>
        public virtual void OnAppearing()
        {
            // Without a product there is nothing to listen to, so the view model stays detached.
            if (HaloProduct is null)
                return;

            // The reconnect slot drives ISTXPairing, and the advanced EQ slot drives the band
            // sliders.
            HaloProduct.ReconnectingSettingsListener = this;
            HaloProduct.AdvancedEQSettingsListener = this;
        }

        public virtual void OnDisappearing()
        {
            if (HaloProduct is null)
                return;

            // Detaching stops band updates and reconnect notices from reaching this view model
            // until the next OnAppearing.
            HaloProduct.ReconnectingSettingsListener = null;
            HaloProduct.AdvancedEQSettingsListener = null;
        }

        public virtual bool ISTXPairing
        {
            get => _isTXPairing;
            set
            {
                if (_isTXPairing == value)
                    return;

                _isTXPairing = value;
                OnPropertyChanged();
            }
        }

        public string EQName
        {
            get => _eqName;
            set
            {
                // IsValidEQ is recomputed before the equality check, so even an unchanged
                // assignment refreshes it. For example, null or "" gives false and "Bass" gives
                // true.
                IsValidEQ = !string.IsNullOrEmpty(value);
                if (_eqName == value)
                    return;

                _eqName = value;
                OnPropertyChanged();
            }
        }

        public string CustomPresetScreenTitle
        {
            get => _customPresetScreenTitle;
            set
            {
                // There is no equality check, so every assignment raises PropertyChanged.
                _customPresetScreenTitle = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Normally driven by the EQName setter: it is true when the name is non-empty.
        /// </summary>
        public bool IsValidEQ
        {
            get => _isValidEQ;
            set
            {
                if (_isValidEQ == value)
                    return;

                _isValidEQ = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Set to true by PreviewAdvancedPreset and read by ResetCommand to decide whether there is
        /// a preview to abort.
        /// </summary>
        public bool EqChanged
        {
            get => _eqChanged;
            set
            {
                if (_eqChanged == value)
                    return;

                _eqChanged = value;
                OnPropertyChanged();
            }
        }

        public float S31HzBand
        {
            get => _s31HzBand;
            set
            {
                // This is an exact float comparison, so any difference, however small, is stored
                // and notified. The other nine band setters follow the same pattern.
                if (value == _s31HzBand)
                    return;

                _s31HzBand = value;
                OnPropertyChanged();
            }
        }

        public float S63HzBand
        {
            get => _s63HzBand;
            set
            {
                if (value == _s63HzBand)
                    return;

                _s63HzBand = value;
                OnPropertyChanged();
            }
        }

        public float S125HzBand
        {
            get => _s125HzBand;
            set
            {
                if (value == _s125HzBand)
                    return;

                _s125HzBand = value;
                OnPropertyChanged();
            }
        }

        public float S250HzBand
        {
            get => _s250HzBand;
            set
            {
                if (value == _s250HzBand)
                    return;

                _s250HzBand = value;
                OnPropertyChanged();
            }
        }

        public float S500HzBand
        {
            get => _s500HzBand;
            set
            {
                if (value == _s500HzBand)
                    return;

                _s500HzBand = value;
                OnPropertyChanged();
            }
        }

        public float S1kHzBand
        {
            get => _s1kHzBand;
            set
            {
                if (value == _s1kHzBand)
                    return;

                _s1kHzBand = value;
                OnPropertyChanged();
            }
        }

        public float S2kHzBand
        {
            get => _s2kHzBand;
            set
            {
                if (value == _s2kHzBand)
                    return;

                _s2kHzBand = value;
                OnPropertyChanged();
            }
        }

        public float S4kHzBand
        {
            get => _s4kHzBand;
            set
            {
                if (value == _s4kHzBand)
                    return;

                _s4kHzBand = value;
                OnPropertyChanged();
            }
        }

        public float S8kHzBand
        {
            get => _s8kHzBand;
            set
            {
                if (value == _s8kHzBand)
                    return;

                _s8kHzBand = value;
                OnPropertyChanged();
            }
        }

        public float S16kHzBand
        {
            get => _s16kHzBand;
            set
            {
                if (value == _s16kHzBand)
                    return;

                _s16kHzBand = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The command parameter is unboxed straight to float, so it must be a boxed float; a boxed
        /// double or string throws InvalidCastException. AudioPath is read when the command runs,
        /// not when it is created. The other nine band commands work the same way.
        /// </summary>
        public ICommand OnS31HzBandChanged =>
            _onS31HzBandChanged ?? (_onS31HzBandChanged = new Command(value =>
            {
                OnS31HzBandChangedAction(AudioPath, (float)value);
            }));

        public ICommand OnS63HzBandChanged =>
            _onS63HzBandChanged ?? (_onS63HzBandChanged = new Command(value =>
            {
                OnS63HzBandChangedAction(AudioPath, (float)value);
            }));

        public ICommand OnS125HzBandChanged =>
            _onS125HzBandChanged ?? (_onS125HzBandChanged = new Command(value =>
            {
                OnS125HzBandChangedAction(AudioPath, (float)value);
            }));

        public ICommand OnS250HzBandChanged =>
            _onS250HzBandChanged ?? (_onS250HzBandChanged = new Command(value =>
            {
                OnS250HzBandChangedAction(AudioPath, (float)value);
            }));

        public ICommand OnS500HzBandChanged =>
            _onS500HzBandChanged ?? (_onS500HzBandChanged = new Command(value =>
            {
                OnS500HzBandChangedAction(AudioPath, (float)value);
            }));

        public ICommand OnS1kHzBandChanged =>
            _onS1kHzBandChanged ?? (_onS1kHzBandChanged = new Command(value =>
            {
                OnS1kHzBandChangedAction(AudioPath, (float)value);
            }));

        public ICommand OnS2kHzBandChanged =>
            _onS2kHzBandChanged ?? (_onS2kHzBandChanged = new Command(value =>
            {
                OnS2kHzBandChangedAction(AudioPath, (float)value);
            }));

        public ICommand OnS4kHzBandChanged =>
            _onS4kHzBandChanged ?? (_onS4kHzBandChanged = new Command(value =>
            {
                OnS4kHzBandChangedAction(AudioPath, (float)value);
            }));

        public ICommand OnS8kHzBandChanged =>
            _onS8kHzBandChanged ?? (_onS8kHzBandChanged = new Command(value =>
            {
                OnS8kHzBandChangedAction(AudioPath, (float)value);
            }));

        public ICommand OnS16kHzBandChanged =>
            _onS16kHzBandChanged ?? (_onS16kHzBandChanged = new Command(value =>
            {
                OnS16kHzBandChangedAction(AudioPath, (float)value);
            }));

        public override string ToString()
        {
            // Debug text listing the path, the name and all ten band values, one per line.
            return "CustomPreset:\n"
            + $"AudioPath: {AudioPath}\n"
            + $"Name: {EQName}\n"
            + $"S31.5HzBand: {S31HzBand}\n"
            + $"S63HzBand: {S63HzBand}\n"
            + $"S125HzBand: {S125HzBand}\n"
            + $"S250HzBand: {S250HzBand}\n"
            + $"S500HzBand: {S500HzBand}\n"
            + $"S1kHzBand: {S1kHzBand}\n"
            + $"S2kHzBand: {S2kHzBand}\n"
            + $"S4kHzBand: {S4kHzBand}\n"
            + $"S8kHzBand: {S8kHzBand}\n"
            + $"S16kHzBand: {S16kHzBand}";
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// The limit check applies only to new presets; an override goes straight to
        /// OverrideExistingPresetAction and returns.
        /// </summary>
        protected virtual void SaveCommand()
        {
            if (IsUserEdittingPreset)
            {
                Logger.T($"Overriding PresetName: {EQName} " +
                         $"AudioPath: {AudioPath}");
                OverrideExistingPresetAction();
                return;
            }

            // A new preset is allowed only while the count is strictly below
            // MAX_SAVED_PRESETS_COUNT. Once the count reaches the maximum, the limit dialog is
            // shown instead and no name is asked for. The log line names the next slot, so a count
            // of 3 logs "adding #4".
            int savedPresetsCount = HaloProduct.GetSavedPresetsCount(AudioPath);
            Logger.D($"Total presets for AudioPath {AudioPath} are {savedPresetsCount} " +
                     $"adding #{savedPresetsCount + 1}");
            if (savedPresetsCount < HaloProduct.MAX_SAVED_PRESETS_COUNT)
                ShowSaveNewPresetAlertDialog(SaveNewPresetAction);
            else
                ShowReachLimitOfCustomPresetsAlertDialog();
        }

        protected virtual void ResetCommand()
        {
            // EqChanged is set by PreviewAdvancedPreset; without it there is no preview to abort,
            // so the product is not called.
            if (!EqChanged)
            {
                return;
            }

            Logger.D($"Reset custom {AudioPath} preset");
            // Asks the product to abort the preview for AudioPath; the band properties are not
            // changed in this method.
            HaloProduct.AbortAdvancedEQPreview(AudioPath);
        }

        /// <summary>
        /// Reached from the three active-preset callbacks after they filter by path and Index.
        /// Derived screens may override it.
        /// </summary>
        protected virtual void OnActiveAdvancedEQChanged(AdvancedEQ preset)
        {
            // Without a product, the sliders are left as they are even when a preset arrives.
            if (HaloProduct is null)
            {
                return;
            }

            // A null preset sets every band to 0 through NormalizeBandValue, and each setter
            // notifies only when its value actually changes.
            S31HzBand = NormalizeBandValue(preset?.Band31_5Hz);
            S63HzBand = NormalizeBandValue(preset?.Band63Hz);
            S125HzBand = NormalizeBandValue(preset?.Band125Hz);
            S250HzBand = NormalizeBandValue(preset?.Band250Hz);
            S500HzBand = NormalizeBandValue(preset?.Band500Hz);
            S1kHzBand = NormalizeBandValue(preset?.Band1kHz);
            S2kHzBand = NormalizeBandValue(preset?.Band2kHz);
            S4kHzBand = NormalizeBandValue(preset?.Band4kHz);
            S8kHzBand = NormalizeBandValue(preset?.Band8kHz);
            S16kHzBand = NormalizeBandValue(preset?.Band16kHz);
        }

        /// <summary>
        /// Null becomes 0f; any other value passes through unchanged.
        /// </summary>
        private float NormalizeBandValue(float? value) => value ?? default;

        private void PreviewAdvancedPreset(NBands bandIndx)
        {
            // With no product there is no preview, and EqChanged stays untouched.
            if (HaloProduct is null)
            {
                return;
            }

            // Marking the editor as changed before sending is what later lets ResetCommand abort
            // the preview.
            EqChanged = true;
            // The preview carries all ten current band values with no name, plus the index of the
            // band that moved.
            AdvancedEQ previewEQ = GetCurrentPreset(AudioPath);
            HaloProduct.PreviewAdvancedEQ(bandIndx, previewEQ);
        }

        private AdvancedEQ GetCurrentPreset(AUDIO_PATH audioPath, string eqName = null)
        {
            // Arguments go from the lowest band to the highest, then the path and the name. eqName
            // defaults to null for previews, while the save paths pass a name.
            return new AdvancedEQ(S31HzBand, S63HzBand,
                S125HzBand, S250HzBand, S500HzBand,
                S1kHzBand, S2kHzBand, S4kHzBand,
                S8kHzBand, S16kHzBand, audioPath,
                eqName);
        }

        #endregion

        #region OnValueChanged Actions 

        private void OnS31HzBandChangedAction(AUDIO_PATH audioPath, float value)
        {
            // Each band handler starts the same way: with no product, there is no comparison and
            // no preview.
            if (HaloProduct is null)
            {
                return;
            }

            // Paths other than GAME, VOICE and BT_CHAT skip the comparison and always preview. For
            // those three, the matching active preset must not be null, since its band is read
            // directly.
            switch (audioPath)
            {
                case AUDIO_PATH.GAME:
                    // A value equal to the active preset's band sends nothing. For example, with
                    // the slider at 3 and the active game preset's 31.5 Hz band already at 3, it
                    // returns here; any other value falls through to the preview.
                    if (HaloProduct.ActiveGameAdvancedEQ.Band31_5Hz == value)
                        return;
                    break;
                // VOICE is checked against ActiveMicAdvancedEQ and BT_CHAT against
                // ActiveBluetoothAdvancedEQ; every band handler uses the same mapping from path to
                // preset.
                case AUDIO_PATH.VOICE:
                    if (HaloProduct.ActiveMicAdvancedEQ.Band31_5Hz == value)
                        return;
                    break;
                case AUDIO_PATH.BT_CHAT:
                    if (HaloProduct.ActiveBluetoothAdvancedEQ.Band31_5Hz == value)
                        return;
                    break;
            }

            // The value argument is used only for the comparison above. The preview itself is
            // built from the band properties as they stand when the command runs.
            PreviewAdvancedPreset(NBands.Band31_5Hz);
        }
        private void OnS63HzBandChangedAction(AUDIO_PATH audioPath, float value)
        {
            if (HaloProduct is null)
            {
                return;
            }

            switch (audioPath)
            {
                case AUDIO_PATH.GAME:
                    if (HaloProduct.ActiveGameAdvancedEQ.Band63Hz == value)
                        return;
                    break;
                case AUDIO_PATH.VOICE:
                    if (HaloProduct.ActiveMicAdvancedEQ.Band63Hz == value)
                        return;
                    break;
                case AUDIO_PATH.BT_CHAT:
                    if (HaloProduct.ActiveBluetoothAdvancedEQ.Band63Hz == value)
                        return;
                    break;
            }

            // Passing NBands.Band63Hz tells the product which band triggered the preview, while
            // the preview still holds all ten values.
            PreviewAdvancedPreset(NBands.Band63Hz);
        }
        private void OnS125HzBandChangedAction(AUDIO_PATH audioPath, float value)
        {
            if (HaloProduct is null)
            {
                return;
            }

            switch (audioPath)
            {
                case AUDIO_PATH.GAME:
                    if (HaloProduct.ActiveGameAdvancedEQ.Band125Hz == value)
                        return;
                    break;
                case AUDIO_PATH.VOICE:
                    if (HaloProduct.ActiveMicAdvancedEQ.Band125Hz == value)
                        return;
                    break;
                case AUDIO_PATH.BT_CHAT:
                    if (HaloProduct.ActiveBluetoothAdvancedEQ.Band125Hz == value)
                        return;
                    break;
            }

            PreviewAdvancedPreset(NBands.Band125Hz);
        }
        private void OnS250HzBandChangedAction(AUDIO_PATH audioPath, float value)
        {
            if (HaloProduct is null)
            {
                return;
            }

            switch (audioPath)
            {
                case AUDIO_PATH.GAME:
                    if (HaloProduct.ActiveGameAdvancedEQ.Band250Hz == value)
                        return;
                    break;
                case AUDIO_PATH.VOICE:
                    if (HaloProduct.ActiveMicAdvancedEQ.Band250Hz == value)
                        return;
                    break;
                case AUDIO_PATH.BT_CHAT:
                    if (HaloProduct.ActiveBluetoothAdvancedEQ.Band250Hz == value)
                        return;
                    break;
            }

            PreviewAdvancedPreset(NBands.Band250Hz);
        }

        private void OnS500HzBandChangedAction(AUDIO_PATH audioPath, float value)
        {
            if (HaloProduct is null)
            {
                return;
            }

            switch (audioPath)
            {
                case AUDIO_PATH.GAME:
                    if (HaloProduct.ActiveGameAdvancedEQ.Band500Hz == value)
                        return;
                    break;
                case AUDIO_PATH.VOICE:
                    if (HaloProduct.ActiveMicAdvancedEQ.Band500Hz == value)
                        return;
                    break;
                case AUDIO_PATH.BT_CHAT:
                    if (HaloProduct.ActiveBluetoothAdvancedEQ.Band500Hz == value)
                        return;
                    break;
            }

            PreviewAdvancedPreset(NBands.Band500Hz);
        }

        private void OnS1kHzBandChangedAction(AUDIO_PATH audioPath, float value)
        {
            if (HaloProduct is null)
            {
                return;
            }

            switch (audioPath)
            {
                case AUDIO_PATH.GAME:
                    if (HaloProduct.ActiveGameAdvancedEQ.Band1kHz == value)
                        return;
                    break;
                case AUDIO_PATH.VOICE:
                    if (HaloProduct.ActiveMicAdvancedEQ.Band1kHz == value)
                        return;
                    break;
                case AUDIO_PATH.BT_CHAT:
                    if (HaloProduct.ActiveBluetoothAdvancedEQ.Band1kHz == value)
                        return;
                    break;
            }

            PreviewAdvancedPreset(NBands.Band1kHz);
        }

        private void OnS2kHzBandChangedAction(AUDIO_PATH audioPath, float value)
        {
            if (HaloProduct is null)
            {
                return;
            }

            switch (audioPath)
            {
                case AUDIO_PATH.GAME:
                    if (HaloProduct.ActiveGameAdvancedEQ.Band2kHz == value)
                        return;
                    break;
                case AUDIO_PATH.VOICE:
                    if (HaloProduct.ActiveMicAdvancedEQ.Band2kHz == value)
                        return;
                    break;
                case AUDIO_PATH.BT_CHAT:
                    if (HaloProduct.ActiveBluetoothAdvancedEQ.Band2kHz == value)
                        return;
                    break;
            }

            PreviewAdvancedPreset(NBands.Band2kHz);
        }
        /// <summary>
        /// Equality here is exact, so a slider value of 2.0 against an active 2.0001 still
        /// previews.
        /// </summary>
        private void OnS4kHzBandChangedAction(AUDIO_PATH audioPath, float value)
        {
            if (HaloProduct is null)
            {
                return;
            }

            switch (audioPath)
            {
                case AUDIO_PATH.GAME:
                    if (HaloProduct.ActiveGameAdvancedEQ.Band4kHz == value)
                        return;
                    break;
                case AUDIO_PATH.VOICE:
                    if (HaloProduct.ActiveMicAdvancedEQ.Band4kHz == value)
                        return;
                    break;
                case AUDIO_PATH.BT_CHAT:
                    if (HaloProduct.ActiveBluetoothAdvancedEQ.Band4kHz == value)
                        return;
                    break;
            }

            PreviewAdvancedPreset(NBands.Band4kHz);
        }
        private void OnS8kHzBandChangedAction(AUDIO_PATH audioPath, float value)
        {
            if (HaloProduct is null)
            {
                return;
            }

            switch (audioPath)
            {
                case AUDIO_PATH.GAME:
                    if (HaloProduct.ActiveGameAdvancedEQ.Band8kHz == value)
                        return;
                    break;
                case AUDIO_PATH.VOICE:
                    if (HaloProduct.ActiveMicAdvancedEQ.Band8kHz == value)
                        return;
                    break;
                case AUDIO_PATH.BT_CHAT:
                    if (HaloProduct.ActiveBluetoothAdvancedEQ.Band8kHz == value)
                        return;
                    break;
            }

            PreviewAdvancedPreset(NBands.Band8kHz);
        }
        /// <summary>
        /// The highest band; NBands.Band16kHz is the index handed to the product on a change.
        /// </summary>
        private void OnS16kHzBandChangedAction(AUDIO_PATH audioPath, float value)
        {
            if (HaloProduct is null)
            {
                return;
            }

            switch (audioPath)
            {
                case AUDIO_PATH.GAME:
                    if (HaloProduct.ActiveGameAdvancedEQ.Band16kHz == value)
                        return;
                    break;
                case AUDIO_PATH.VOICE:
                    if (HaloProduct.ActiveMicAdvancedEQ.Band16kHz == value)
                        return;
                    break;
                case AUDIO_PATH.BT_CHAT:
                    if (HaloProduct.ActiveBluetoothAdvancedEQ.Band16kHz == value)
                        return;
                    break;
            }

            PreviewAdvancedPreset(NBands.Band16kHz);
        }
        #endregion

        #region IHaloAdvancedEQSettingsListener Listeners
        public void OnIsSaveAdvancedPresetEnable(bool enable, AUDIO_PATH path)
        {
        }

        /// <summary>
        /// Updates for another path than AudioPath, or with no Index, are ignored, so the sliders
        /// are not overwritten by them; eq itself must not be null. The isUnsaved flag is not used.
        /// The mic and Bluetooth handlers below follow the same rule.
        /// </summary>
        public void OnActiveGameAdvancedEQChanged(AdvancedEQ eq, bool isUnsaved)
        {
            if (AudioPath != AUDIO_PATH.GAME) return;
            if (eq.Index is null) return;
            OnActiveAdvancedEQChanged(eq);
        }


        public void OnAllSavedGameAdvancedEQsChanged(Dictionary<int, AdvancedEQ> eqs)
        {
        }

        public void OnActiveMicAdvancedEQChanged(AdvancedEQ eq, bool isUnsaved)
        {
            if (AudioPath != AUDIO_PATH.VOICE) return;
            if (eq.Index is null) return;
            OnActiveAdvancedEQChanged(eq);
        }

        public void OnAllSavedMicAdvancedEQsChanged(Dictionary<int, AdvancedEQ> eqs)
        {
        }

        public void OnActiveBluetoothAdvancedEQChanged(AdvancedEQ eq, bool isUnsaved)
        {
            if (AudioPath != AUDIO_PATH.BT_CHAT) return;
            if (eq.Index is null) return;
            OnActiveAdvancedEQChanged(eq);
        }

        public void OnAllSavedBluetoothAdvancedEQsChanged(Dictionary<int, AdvancedEQ> eqs)
        {
        }

        #endregion

        #region  IReconnectingSettingsListener Listeners
        /// <summary>
        /// Called by the product while it reconnects. ISTXPairing notifies only on an actual
        /// change, so repeated calls raise nothing new.
        /// </summary>
        public void ShowLoadingProcess()
        {
            Logger.T();
            ISTXPairing = true;
        }
        /// <summary>
        /// Ends the loading state that ShowLoadingProcess set.
        /// </summary>
        public void HideLoadingProcess()
        {
            Logger.T();
            ISTXPairing = false;
        }
        #endregion
    }
}
