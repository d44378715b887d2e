/*
 * View model behind a ten-band equalizer screen for a HaloProduct: it holds one slider value per
 * band and the selected audio path, and sends slider edits to the product as previews. Start must
 * run first: it sets the product, starts IEqualizerPresetsAction, works out the recording file
 * path, then calls OnAppearing to push the product's equalizer state to IEqualizer. A band edit
 * passes through its command, is skipped if it matches the active preset, then previews all
 * current slider values and marks the preset list unsaved. Changing AudioPath reloads the preset
 * list and the sliders for that path, and leaving a path with unsaved edits first asks for
 * confirmation. The reset, save and delete commands do nothing while the preset list reports
 * EQ_MODE_OFF.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using RENNONOR.Core;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Halo;
using static RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;
using RENNONOR.Presentation.Desktop.Interfaces;
using RENNONOR.Presentation.Desktop.Interfaces.Halo;

namespace RENNONOR.Presentation.Desktop.ViewModel.EqualizerViewModel.Halo
{
    public abstract partial class EqualizerHaloViewModel : BindableObject, ILifecycleObject
    {
        #region Constant Fields
        /// <summary>
        /// With the extension from Start, the file is "eq_mic_test.wav" on Windows and
        /// "eq_mic_test.m4a" on every other platform.
        /// </summary>
        const string RECORD_FILE_NAME = "eq_mic_test";
        const string RECORD_FILE_WINDOWS_EXTENSION = ".wav";
        const string RECORD_FILE_MACOS_EXTENSION = ".m4a";
        #endregion Constant Fields

        #region Presenter Interface Fields
        /// <summary>
        /// Taken from DependencyService in Start, and used there to build RecordingPathFile.
        /// </summary>
        protected IFilesystemManager FilesystemManager;
        #endregion

        #region Members
        /// <summary>
        /// Backing values of the ten band sliders. They are written from the active preset in
        /// OnActiveAdvancedEQChanged and read back in GetCurrentAdvancedPreset.
        /// </summary>
        float _f31_5Band;
        float _f63Band;
        float _f125Band;
        float _f250Band;
        float _f500Band;
        float _f1Band;
        float _f2Band;
        float _f4Band;
        float _f8Band;
        float _f16Band;
        string _recordingPathFile;
        /// <summary>
        /// Backing field of AudioPath. All band checks, previews, saves and deletes act on this
        /// path.
        /// </summary>
        AUDIO_PATH _audioPath;
        /// <summary>
        /// Can only be true while AudioPath is the mic path; the setter of IsMicMuteEnabled
        /// enforces this.
        /// </summary>
        bool _isMicMutedEnabled;

        ICommand _audioPathClickedCommand;
        ICommand _onF31_5BandChanged;
        ICommand _onF63BandChanged;
        ICommand _onF125BandChanged;
        ICommand _onF250BandChanged;
        ICommand _onF500BandChanged;
        ICommand _onF1BandChanged;
        ICommand _onF2BandChanged;
        ICommand _onF4BandChanged;
        ICommand _onF8BandChanged;
        ICommand _onF16BandChanged;
        ICommand _resetPresetClickedCommand;
        ICommand _saveAsNewPresetClickedCommand;
        ICommand _saveNewPresetClickedCommand;
        ICommand _deleteEQModeClickedCommand;
        #endregion Members

        #region Properties
        /// <summary>
        /// Null until Start, and also null if Start gets a product that is not a HaloProduct. Most
        /// actions check for null and return early.
        /// </summary>
        HaloProduct HaloProduct { get; set; }

        /// <summary>
        /// Manages the preset list: its mode, function modes and EQ mode. Start and OnDisappearing
        /// call it without a null check, so it must be set before either runs.
        /// </summary>
        public IEqualizerModeListener<byte> IEqualizerPresetsAction { get; set; }
        /// <summary>
        /// Receives the product state in OnAppearing. It is cleared in OnDisappearing and must be
        /// set again before the next OnAppearing to get updates.
        /// </summary>
        public IEqualizer IEqualizer { get; set; }
        #endregion Properties

        #region Start / Appearing / Disappearing
        /// <summary>
        /// Order matters here: HaloProduct must be set before OnAppearing, which otherwise returns
        /// without doing anything.
        /// </summary>
        public virtual void Start(Product product)
        {
            HaloProduct = product as HaloProduct; ;

            IEqualizerPresetsAction.Start(product);

            // Any platform that is not Windows gets the .m4a extension.
            var recordFileExtension = GlobalState.Instance.PlatformInfo.Platform == NATIVE_PLATFORM.Windows ? RECORD_FILE_WINDOWS_EXTENSION : RECORD_FILE_MACOS_EXTENSION;
            string fileName = RECORD_FILE_NAME + recordFileExtension;

            FilesystemManager = DependencyService.Get<IFilesystemManager>();

            // The assignment raises a property change, so the view gets the recording path as soon
            // as Start runs.
            RecordingPathFile = FilesystemManager.TemporaryFilePath(fileName);

            OnAppearing();
        }

        /// <summary>
        /// Pushes the product's game and mic equalizer state to IEqualizer, then lets the preset
        /// list refresh. Nothing happens until Start has set HaloProduct.
        /// </summary>
        public virtual void OnAppearing()
        {
            if (HaloProduct == null)
            {
                return;
            }

            IEqualizer?.OnGameEQModeChanged(HaloProduct.GameEQMode);
            // The flag is true when the active game preset's Index equals
            // HaloProduct.UNSAVED_GAME_INDX. A null preset makes the comparison false.
            IEqualizer?.OnActiveGameAdvancedEQChanged(
                HaloProduct.ActiveGameAdvancedEQ,
                HaloProduct.ActiveGameAdvancedEQ?.Index == HaloProduct.UNSAVED_GAME_INDX);

            IEqualizer?.OnMicEQModeChanged(HaloProduct.MicEQMode);
            IEqualizer?.OnMicBasicEQChanged(HaloProduct.MicBasicEQ);
            // For the mic, the flag is worked out from MicBasicEQ being MEDIUM_EQ, not from the
            // preset itself.
            IEqualizer?.OnActiveMicAdvancedEQChanged(
                HaloProduct.ActiveMicAdvancedEQ,
                HaloProduct.MicBasicEQ == MIC_BASIC_EQ.MEDIUM_EQ);
            IEqualizer?.OnAllSavedMicAdvancedEQsChanged(HaloProduct.AllSavedMicAdvancedEQs);

            IEqualizerPresetsAction?.OnAppearing();
        }

        /// <summary>
        /// Drops IEqualizer first, so any later OnAppearing skips every IEqualizer call until a new
        /// one is set.
        /// </summary>
        public virtual void OnDisappearing()
        {
            IEqualizer = null;
            IEqualizerPresetsAction.OnDisappearing();
        }

        /// <summary>
        /// Loads a preset into the sliders, but only when it belongs to the path currently shown;
        /// updates for other paths are ignored.
        /// </summary>
        public void OnActiveAdvancedEQChanged(AUDIO_PATH audioPath, AdvancedEQ preset)
        {
            if (HaloProduct == null)
            {
                return;
            }

            if (AudioPath != audioPath)
            {
                return;
            }

            // The slider properties raise change notifications, so they are set on the main
            // thread.
            Device.BeginInvokeOnMainThread(() =>
            {
                // A null preset or a null band value sets the slider to 0. A setter raises a
                // change only when the value actually differs.
                F31_5Band = NormalizeBandValue(preset?.Band31_5Hz);
                F63Band = NormalizeBandValue(preset?.Band63Hz);
                F125Band = NormalizeBandValue(preset?.Band125Hz);
                F250Band = NormalizeBandValue(preset?.Band250Hz);
                F500Band = NormalizeBandValue(preset?.Band500Hz);
                F1Band = NormalizeBandValue(preset?.Band1kHz);
                F2Band = NormalizeBandValue(preset?.Band2kHz);
                F4Band = NormalizeBandValue(preset?.Band4kHz);
                F8Band = NormalizeBandValue(preset?.Band8kHz);
                F16Band = NormalizeBandValue(preset?.Band16kHz);
            });
        }

        /// <summary>
        /// Reloads the sliders from the product's active preset for the current path. A path other
        /// than game, mic or Bluetooth throws InvalidOperationException.
        /// </summary>
        public void OnActiveAdvancedEQChanged()
        {
            if (HaloProduct == null)
            {
                return;
            }

            var preset = AudioPath switch
            {
                AUDIO_PATH.AUDIO_PATH_GAME => HaloProduct.ActiveGameAdvancedEQ,
                AUDIO_PATH.AUDIO_PATH_MIC => HaloProduct.ActiveMicAdvancedEQ,
                AUDIO_PATH.AUDIO_PATH_BLUETOOTH => HaloProduct.ActiveBluetoothAdvancedEQ,
                _ => throw new InvalidOperationException(),// Should never occur.
            };

            // With no active preset, the sliders keep their current values instead of dropping to
            // 0.
            if (preset == null)
                return;

            OnActiveAdvancedEQChanged(AudioPath, preset);
        }
        #endregion

        #region Commands
        /// <summary>
        /// Handler for the 31.5 Hz slider. The other nine band handlers below follow the same
        /// pattern, each for its own band.
        /// </summary>
        void OnF31_5BandChangedAction(float value)
        {
            if (HaloProduct == null)
            {
                return;
            }

            // Returns without a preview when the new value equals that band in the current path's
            // active preset. If the active preset is null, the comparison is false, so the edit is
            // still previewed; any path outside these three cases is previewed too.
            switch (AudioPath)
            {
                case AUDIO_PATH.AUDIO_PATH_GAME when (HaloProduct.ActiveGameAdvancedEQ?.Band31_5Hz) == value:
                case AUDIO_PATH.AUDIO_PATH_MIC when (HaloProduct.ActiveMicAdvancedEQ?.Band31_5Hz) == value:
                case AUDIO_PATH.AUDIO_PATH_BLUETOOTH when (HaloProduct.ActiveBluetoothAdvancedEQ?.Band31_5Hz) == value:
                    return;
            }

            // Only the edited band is named. The whole preset built from all ten sliders goes with
            // it.
            PreviewAdvancedPreset(NBands.Band31_5Hz);
        }

        /// <summary>
        /// Same filter as the 31.5 Hz handler, for the 63 Hz band.
        /// </summary>
        void OnF63BandChangedAction(float value)
        {
            if (HaloProduct == null)
            {
                return;
            }

            switch (AudioPath)
            {
                case AUDIO_PATH.AUDIO_PATH_GAME when (HaloProduct.ActiveGameAdvancedEQ?.Band63Hz) == value:
                case AUDIO_PATH.AUDIO_PATH_MIC when (HaloProduct.ActiveMicAdvancedEQ?.Band63Hz) == value:
                case AUDIO_PATH.AUDIO_PATH_BLUETOOTH when (HaloProduct.ActiveBluetoothAdvancedEQ?.Band63Hz) == value:
                    return;
            }

            PreviewAdvancedPreset(NBands.Band63Hz);
        }

        void OnF125BandChangedAction(float value)
        {
            if (HaloProduct == null)
            {
                return;
            }

            switch (AudioPath)
            {
                case AUDIO_PATH.AUDIO_PATH_GAME when (HaloProduct.ActiveGameAdvancedEQ?.Band125Hz) == value:
                case AUDIO_PATH.AUDIO_PATH_MIC when (HaloProduct.ActiveMicAdvancedEQ?.Band125Hz) == value:
                case AUDIO_PATH.AUDIO_PATH_BLUETOOTH when (HaloProduct.ActiveBluetoothAdvancedEQ?.Band125Hz) == value:
                    return;
            }

            PreviewAdvancedPreset(NBands.Band125Hz);
        }

        void OnF250BandChangedAction(float value)
        {
            if (HaloProduct == null)
            {
                return;
            }

            switch (AudioPath)
            {
                case AUDIO_PATH.AUDIO_PATH_GAME when (HaloProduct.ActiveGameAdvancedEQ?.Band250Hz) == value:
                case AUDIO_PATH.AUDIO_PATH_MIC when (HaloProduct.ActiveMicAdvancedEQ?.Band250Hz) == value:
                case AUDIO_PATH.AUDIO_PATH_BLUETOOTH when (HaloProduct.ActiveBluetoothAdvancedEQ?.Band250Hz) == value:
                    return;
            }

            PreviewAdvancedPreset(NBands.Band250Hz);
        }

        void OnF500BandChangedAction(float value)
        {
            if (HaloProduct == null)
            {
                return;
            }

            switch (AudioPath)
            {
                case AUDIO_PATH.AUDIO_PATH_GAME when (HaloProduct.ActiveGameAdvancedEQ?.Band500Hz) == value:
                case AUDIO_PATH.AUDIO_PATH_MIC when (HaloProduct.ActiveMicAdvancedEQ?.Band500Hz) == value:
                case AUDIO_PATH.AUDIO_PATH_BLUETOOTH when (HaloProduct.ActiveBluetoothAdvancedEQ?.Band500Hz) == value:
                    return;
            }

            PreviewAdvancedPreset(NBands.Band500Hz);
        }

        void OnF1BandChangedAction(float value)
        {
            if (HaloProduct == null)
            {
                return;
            }

            switch (AudioPath)
            {
                case AUDIO_PATH.AUDIO_PATH_GAME when (HaloProduct.ActiveGameAdvancedEQ?.Band1kHz) == value:
                case AUDIO_PATH.AUDIO_PATH_MIC when (HaloProduct.ActiveMicAdvancedEQ?.Band1kHz) == value:
                case AUDIO_PATH.AUDIO_PATH_BLUETOOTH when (HaloProduct.ActiveBluetoothAdvancedEQ?.Band1kHz) == value:
                    return;
            }

            PreviewAdvancedPreset(NBands.Band1kHz);
        }

        void OnF2BandChangedAction(float value)
        {
            if (HaloProduct == null)
            {
                return;
            }

            switch (AudioPath)
            {
                case AUDIO_PATH.AUDIO_PATH_GAME when (HaloProduct.ActiveGameAdvancedEQ?.Band2kHz) == value:
                case AUDIO_PATH.AUDIO_PATH_MIC when (HaloProduct.ActiveMicAdvancedEQ?.Band2kHz) == value:
                case AUDIO_PATH.AUDIO_PATH_BLUETOOTH when (HaloProduct.ActiveBluetoothAdvancedEQ?.Band2kHz) == value:
                    return;
            }

            PreviewAdvancedPreset(NBands.Band2kHz);
        }

        void OnF4BandChangedAction(float value)
        {
            if (HaloProduct == null)
            {
                return;
            }

            switch (AudioPath)
            {
                case AUDIO_PATH.AUDIO_PATH_GAME when (HaloProduct.ActiveGameAdvancedEQ?.Band4kHz) == value:
                case AUDIO_PATH.AUDIO_PATH_MIC when (HaloProduct.ActiveMicAdvancedEQ?.Band4kHz) == value:
                case AUDIO_PATH.AUDIO_PATH_BLUETOOTH when (HaloProduct.ActiveBluetoothAdvancedEQ?.Band4kHz) == value:
                    return;
            }

            PreviewAdvancedPreset(NBands.Band4kHz);
        }

        void OnF8BandChangedAction(float value)
        {
            if (HaloProduct == null)
            {
                return;
            }

            switch (AudioPath)
            {
                case AUDIO_PATH.AUDIO_PATH_GAME when (HaloProduct.ActiveGameAdvancedEQ?.Band8kHz) == value:
                case AUDIO_PATH.AUDIO_PATH_MIC when (HaloProduct.ActiveMicAdvancedEQ?.Band8kHz) == value:
                case AUDIO_PATH.AUDIO_PATH_BLUETOOTH when (HaloProduct.ActiveBluetoothAdvancedEQ?.Band8kHz) == value:
                    return;
            }

            PreviewAdvancedPreset(NBands.Band8kHz);
        }

        void OnF16BandChangedAction(float value)
        {
            if (HaloProduct == null)
            {
                return;
            }

            switch (AudioPath)
            {
                case AUDIO_PATH.AUDIO_PATH_GAME when (HaloProduct.ActiveGameAdvancedEQ?.Band16kHz) == value:
                case AUDIO_PATH.AUDIO_PATH_MIC when (HaloProduct.ActiveMicAdvancedEQ?.Band16kHz) == value:
                case AUDIO_PATH.AUDIO_PATH_BLUETOOTH when (HaloProduct.ActiveBluetoothAdvancedEQ?.Band16kHz) == value:
                    return;
            }

            PreviewAdvancedPreset(NBands.Band16kHz);
        }

        /// <summary>
        /// Runs when a path tab is pressed; the parameter is the path's enum name.
        /// </summary>
        void AudioPathClickedAction(string strSelectedAudioPath)
        {
            AUDIO_PATH selectedAudioPath;

            // The parse result is not checked. A string that fails to parse leaves
            // selectedAudioPath at the enum's default value, and that value is used from here on.
            Enum.TryParse(strSelectedAudioPath, out selectedAudioPath);

            if (AudioPath == selectedAudioPath)
                return;

            // For game, the product reports unsaved state in the advanced (N-band) mode, as the
            // preset list does, or once a band edit has put the list on its unsaved entry. For mic
            // and Bluetooth, any preset that is not read-only counts as unsaved.
            var isThereUnsavedPreset = AudioPath switch
            {
                AUDIO_PATH.AUDIO_PATH_GAME => (HaloProduct.GameEQMode == EQ_MODE.NBAND || IEqualizerPresetsAction.Mode == (byte)Core.ViewModel.HaloViewModel.Types.GAME_OPTION_PRESET.UNSAVED)
                                              && HaloProduct.CheckIfGameHasUnsavedPreset(),
                AUDIO_PATH.AUDIO_PATH_MIC => !HaloProduct.CheckIfMicIsReadOnlyPreset(),
                AUDIO_PATH.AUDIO_PATH_BLUETOOTH => !HaloProduct.CheckIfBluetoothIsReadOnlyPreset(),
                _ => false,
            };

            // The switch waits until the user confirms in the dialog; Cancel keeps the current
            // path.
            if (isThereUnsavedPreset)
            {
                ShowUnsavedCustomPresetAlertDialog(selectedAudioPath, OkUnsavedAdvancedPresetAction);
                return;
            }

            // Nothing unsaved, so the path changes at once and the AudioPath setter reloads the
            // list and the sliders.
            AudioPath = selectedAudioPath;
        }
        #endregion

        #region Common Operations
        /// <summary>
        /// Turns a missing band value into 0, e.g. a null preset gives 0 on all ten sliders.
        /// </summary>
        float NormalizeBandValue(float? value)
        {
            if (value == null)
            {
                return 0f;
            }

            return (float)value;
        }

        /// <summary>
        /// Builds the preset from the current sliders, updates the preset list's unsaved state,
        /// then asks the product to preview that preset for the edited band.
        /// </summary>
        void PreviewAdvancedPreset(NBands bandIndx)
        {
            if (HaloProduct == null)
            {
                return;
            }

            AdvancedEQ preset = GetCurrentAdvancedPreset();
            CheckIfUnsavedPreset(preset);
            HaloProduct.PreviewAdvancedEQ(bandIndx, preset);
        }

        /// <summary>
        /// Takes the current slider values and AudioPath. eqName stays null except when
        /// SaveNewAdvancedPresetAction passes the typed name.
        /// </summary>
        AdvancedEQ GetCurrentAdvancedPreset(string eqName = null)
        {
            float? f16BandHz = F16Band;
            float? f8BandHz = F8Band;
            float? f4BandHz = F4Band;
            float? f2BandHz = F2Band;
            float? f1BandHz = F1Band;
            float? f500BandHz = F500Band;
            float? f250BandHz = F250Band;
            float? f125BandHz = F125Band;
            float? f63BandHz = F63Band;

            // Band values go in from 31.5 Hz up to 16 kHz, followed by the path and the name.
            AdvancedEQ advancedEQ = new AdvancedEQ(F31_5Band, f63BandHz, f125BandHz, f250BandHz, f500BandHz, f1BandHz, f2BandHz, f4BandHz, f8BandHz, f16BandHz, AudioPath, eqName);
            return advancedEQ;
        }

        /// <summary>
        /// newPreset is not read here; the product's own checks decide whether the list is marked
        /// unsaved.
        /// </summary>
        void CheckIfUnsavedPreset(AdvancedEQ newPreset)
        {
            Logger.T($"AudioPath: {AudioPath}");

            switch (AudioPath)
            {
                case AUDIO_PATH.AUDIO_PATH_GAME:
                    // For game, an unsaved entry is added only when the product already reports
                    // unsaved changes.
                    if (HaloProduct.CheckIfGameHasUnsavedPreset())
                    {
                        IEqualizerPresetsAction.AddUnsavedFunctionMode();
                    }
                    break;

                case AUDIO_PATH.AUDIO_PATH_MIC:
                    // For a read-only mic preset, the list switches to mode 4, both through
                    // SetMode and directly, and then gets an unsaved entry. Editing presets that
                    // are not read-only adds nothing.
                    if (HaloProduct.CheckIfMicIsReadOnlyPreset())
                    {
                        IEqualizerPresetsAction.SetMode(HaloProduct, AudioPath, 4);
                        IEqualizerPresetsAction.Mode = 4;
                        IEqualizerPresetsAction.AddUnsavedFunctionMode();
                    }
                    break;

                case AUDIO_PATH.AUDIO_PATH_BLUETOOTH:
                    // Bluetooth follows the same steps as the mic path, with the product's
                    // Bluetooth read-only check.
                    if (HaloProduct.CheckIfBluetoothIsReadOnlyPreset())
                    {
                        IEqualizerPresetsAction.SetMode(HaloProduct, AudioPath, 4);
                        IEqualizerPresetsAction.Mode = 4;
                        IEqualizerPresetsAction.AddUnsavedFunctionMode();
                    }
                    break;

                default: return;
            }
        }
        #endregion

        #region Interactions
        /// <summary>
        /// Reverts the current path's preview on the product. It is ignored with no product or
        /// while the EQ mode is off.
        /// </summary>
        void ResetPresetCommand()
        {
            if (HaloProduct == null)
            {
                return;
            }

            if (IEqualizerPresetsAction.EQMode == EQ_MODE.EQ_MODE_OFF)
            {
                return;
            }

            Logger.D($"Reset custom preset for the path: {AudioPath}");
            HaloProduct.AbortAdvancedEQPreview(AudioPath);
        }

        void SaveAsNewPresetCommand()
        {
            if (IEqualizerPresetsAction.EQMode == EQ_MODE.EQ_MODE_OFF)
            {
                return;
            }

            // The count and the limit are per audio path.
            int totalPresetsSaved = HaloProduct.GetSavedPresetsCount(AudioPath);

            Logger.T($"Total presets for AudioPath {AudioPath} are {totalPresetsSaved} adding #{totalPresetsSaved + 1}");

            // For example, with a maximum of 5 and 4 presets saved, the name dialog opens; at 5
            // saved, the limit error is shown.
            if (totalPresetsSaved < HaloProduct.MAX_SAVED_PRESETS_COUNT)
            {
                ShowSaveNewPresetAlertDialog(SaveNewAdvancedPresetAction);
            }
            else
            {
                ShowReachLimitOfCustomPresetsAlertDialog();
            }
        }

        /// <summary>
        /// Saves the current sliders over the active preset instead of adding a new one.
        /// </summary>
        void SaveNewPresetCommand()
        {
            if (IEqualizerPresetsAction.EQMode == EQ_MODE.EQ_MODE_OFF)
            {
                return;
            }

            Logger.T();

            AdvancedEQ preset = GetCurrentAdvancedPreset();
            // The cached active preset supplies the name and index, so the save replaces that
            // entry.
            AdvancedEQ activePreset = HaloProduct.GetCachedAdvancedEQ(AudioPath);
            preset.Name = activePreset.Name;
            preset.Index = activePreset.Index;
            HaloProduct.SaveAdvancedEQ(preset);
            ShowPresetSavedConfirmationAlertDialog();
        }

        /// <summary>
        /// Asks for confirmation before deleting the selected preset. It only proceeds with a
        /// product present, the EQ mode on, and a selected mode the list marks as deletable.
        /// </summary>
        void DeleteEQModeCommand()
        {
            if (HaloProduct == null)
            {
                return;
            }

            if( IEqualizerPresetsAction.EQMode == EQ_MODE.EQ_MODE_OFF)
            {
                return;
            }

            if( ! IEqualizerPresetsAction.IsEQModeDeletable )
            {
                return;
            }

            // The stored preset index is the function mode Id minus 5, e.g. Id 7 gives index 2.
            byte realPresetIndexToDelete = (byte)(IEqualizerPresetsAction.FunctionMode.Id - 5);

            Logger.T($"Trying to remove Preset Id #{realPresetIndexToDelete}, " +
                    $"Preset Name: {IEqualizerPresetsAction.FunctionMode.Name} " +
                    $"on AudioPath {AudioPath}");

            // The band values come from the current sliders. Name and Index identify which preset
            // is deleted.
            AdvancedEQ preset = GetCurrentAdvancedPreset();
            preset.Name = IEqualizerPresetsAction.FunctionMode.Name;
            preset.Index = realPresetIndexToDelete;

            ShowDeleteCustomPresetsConfirmAlertDialog(preset);
        }
        #endregion

        #region Properties Fields
        /// <summary>
        /// Setting a slider only raises a change notification. Previewing happens through the
        /// OnF31_5BandChanged command, not here.
        /// </summary>
        public float F31_5Band
        {
            get { return _f31_5Band; }
            set
            {
                if (_f31_5Band == value) return;
                _f31_5Band = value;
                OnPropertyChanged();
            }
        }

        public float F63Band
        {
            get { return _f63Band; }
            set
            {
                if (_f63Band == value) return;
                _f63Band = value;
                OnPropertyChanged();
            }
        }

        public float F125Band
        {
            get { return _f125Band; }
            set
            {
                if (F125Band == value) return;
                _f125Band = value;
                OnPropertyChanged();
            }
        }

        public float F250Band
        {
            get { return _f250Band; }
            set
            {
                if (_f250Band == value) return;
                _f250Band = value;
                OnPropertyChanged();
            }
        }

        public float F500Band
        {
            get { return _f500Band; }
            set
            {
                if (_f500Band == value) return;
                _f500Band = value;
                OnPropertyChanged();
            }
        }

        public float F1Band
        {
            get { return _f1Band; }
            set
            {
                if (_f1Band == value) return;
                _f1Band = value;
                OnPropertyChanged();
            }
        }

        public float F2Band
        {
            get { return _f2Band; }
            set
            {
                if (_f2Band == value) return;
                _f2Band = value;
                OnPropertyChanged();
            }
        }

        public float F4Band
        {
            get { return _f4Band; }
            set
            {
                if (_f4Band == value) return;
                _f4Band = value;
                OnPropertyChanged();
            }
        }

        public float F8Band
        {
            get { return _f8Band; }
            set
            {
                if (_f8Band == value) return;
                _f8Band = value;
                OnPropertyChanged();
            }
        }

        public float F16Band
        {
            get { return _f16Band; }
            set
            {
                if (_f16Band == value) return;
                _f16Band = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Raises a change on every set, even when the path is unchanged.
        /// </summary>
        public string RecordingPathFile
        {
            get { return _recordingPathFile; }
            set { _recordingPathFile = value; OnPropertyChanged(nameof(RecordingPathFile)); }
        }

        /// <summary>
        /// Setting a new path reloads everything that depends on the path; setting the same path
        /// only logs.
        /// </summary>
        public AUDIO_PATH AudioPath
        {
            get { return _audioPath; }
            set
            {
                Logger.T($"Selected tab: {value}");

                if (_audioPath == value)
                    return;

                _audioPath = value;
                OnPropertyChanged();

                // Until the preset list exists, only the value and its notification change.
                if (IEqualizerPresetsAction == null)
                {
                    return;
                }

                // Runs after the setter returns. By then _audioPath already holds the new value,
                // which IsMicMuteEnabled and OnActiveAdvancedEQChanged read.
                Device.BeginInvokeOnMainThread(() =>
                {
                    IEqualizerPresetsAction.AudioPath = value;

                    IsMicMuteEnabled = HaloProduct.MicMuteEnabled;

                    // The preset list is rebuilt for the new path before its function mode and EQ
                    // mode are set up.
                    IEqualizerPresetsAction.SetFunctionList();
                    IEqualizerPresetsAction.InitFunctionMode();
                    IEqualizerPresetsAction.OnEQModeChanged();
                    // Loads the new path's active preset into the sliders.
                    OnActiveAdvancedEQChanged();
                    System.Threading.Thread.Sleep(200);
                });
            }
        }

        /// <summary>
        /// Forced to false on any path other than the mic, whatever value is assigned. A change is
        /// raised on every set.
        /// </summary>
        public bool IsMicMuteEnabled
        {
            get { return _isMicMutedEnabled; }
            set
            {
                _isMicMutedEnabled = AudioPath == AUDIO_PATH.AUDIO_PATH_MIC
                ? value
                : false;
                OnPropertyChanged(nameof(IsMicMuteEnabled));
            }
        }
        #endregion

        #region ICommand Properties
        /// <summary>
        /// Each command is created on first read and cached in its field, so the view always binds
        /// to the same instance.
        /// </summary>
        public ICommand AudioPathClickedCommand
        {
            get
            {
                return _audioPathClickedCommand ?? (_audioPathClickedCommand = new Command((strSelectedEQ) =>
                {
                    // The command parameter must be a string holding an AUDIO_PATH name.
                    AudioPathClickedAction((string)strSelectedEQ);
                }));
            }
        }
        public ICommand OnF31_5BandChanged
        {
            get
            {
                return _onF31_5BandChanged ?? (_onF31_5BandChanged = new Command((value) =>
                {
                    // The parameter is unboxed with a float cast, so the binding must pass a boxed
                    // float; any other boxed type throws InvalidCastException.
                    OnF31_5BandChangedAction((float)value);
                }));
            }
        }

        public ICommand OnF63BandChanged
        {
            get
            {
                return _onF63BandChanged ?? (_onF63BandChanged = new Command((value) =>
                {
                    OnF63BandChangedAction((float)value);
                }));
            }
        }

        public ICommand OnF125BandChanged
        {
            get
            {
                return _onF125BandChanged ?? (_onF125BandChanged = new Command((value) =>
                {
                    OnF125BandChangedAction((float)value);
                }));
            }
        }

        public ICommand OnF250BandChanged
        {
            get
            {
                return _onF250BandChanged ?? (_onF250BandChanged = new Command((value) =>
                {
                    OnF250BandChangedAction((float)value);
                }));
            }
        }

        public ICommand OnF500BandChanged
        {
            get
            {
                return _onF500BandChanged ?? (_onF500BandChanged = new Command((value) =>
                {
                    OnF500BandChangedAction((float)value);
                }));
            }
        }

        public ICommand OnF1BandChanged
        {
            get
            {
                return _onF1BandChanged ?? (_onF1BandChanged = new Command((value) =>
                {
                    OnF1BandChangedAction((float)value);
                }));
            }
        }

        public ICommand OnF2BandChanged
        {
            get
            {
                return _onF2BandChanged ?? (_onF2BandChanged = new Command((value) =>
                {
                    OnF2BandChangedAction((float)value);
                }));
            }
        }

        public ICommand OnF4BandChanged
        {
            get
            {
                return _onF4BandChanged ?? (_onF4BandChanged = new Command((value) =>
                {
                    OnF4BandChangedAction((float)value);
                }));
            }
        }

        public ICommand OnF8BandChanged
        {
            get
            {
                return _onF8BandChanged ?? (_onF8BandChanged = new Command((value) =>
                {
                    OnF8BandChangedAction((float)value);
                }));
            }
        }

        public ICommand OnF16BandChanged
        {
            get
            {
                return _onF16BandChanged ?? (_onF16BandChanged = new Command((value) =>
                {
                    OnF16BandChangedAction((float)value);
                }));
            }
        }

        /// <summary>
        /// These four commands take no parameter and call the matching method, which applies its
        /// own guards.
        /// </summary>
        public ICommand ResetPresetClickedCommand
        {
            get
            {
                return _resetPresetClickedCommand ?? (_resetPresetClickedCommand = new Command(() =>
                {
                    ResetPresetCommand();
                }));
            }
        }

        public ICommand SaveAsNewPresetClickedCommand
        {
            get
            {
                return _saveAsNewPresetClickedCommand ?? (_saveAsNewPresetClickedCommand = new Command(() =>
                {
                    SaveAsNewPresetCommand();
                }));
            }
        }

        public ICommand SaveNewPresetClickedCommand
        {
            get
            {
                return _saveNewPresetClickedCommand ?? (_saveNewPresetClickedCommand = new Command(() =>
                {
                    SaveNewPresetCommand();
                }));
            }
        }

        public ICommand DeleteEQModeClickedCommand
        {
            get
            {
                return _deleteEQModeClickedCommand ?? (_deleteEQModeClickedCommand = new Command(() =>
                {
                    DeleteEQModeCommand();
                }));
            }
        }
        #endregion
    }
}
