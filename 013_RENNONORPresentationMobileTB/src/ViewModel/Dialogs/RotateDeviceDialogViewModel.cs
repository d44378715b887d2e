/*
 * Shows a timed dialog that, unless cancelled within three seconds, opens one of three Halo
 * custom-preset screens in landscape mode and then closes itself. Start records the product, the
 * audio path and an optional preset option from the tuple it is given, then starts a one-shot
 * timer. When the timer fires, the handler moves to the main thread and picks the target view
 * model from the audio path or from the option's type. It then navigates, unsubscribes and pops
 * the dialog. Cancel instead stops the timer and pops the dialog.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using RENNONOR.Core;
using RENNONOR.Core.Products;
using static RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;
using static RENNONOR.Core.ViewModel.HaloViewModel.Types;
using RENNONOR.Presentation.Mobile;
using RENNONOR.Presentation.Mobile.TB.ViewModel.CustomBluetoothPresetViewModel.Halo;
using RENNONOR.Presentation.Mobile.TB.ViewModel.CustomGamePresetViewModel.Halo;
using RENNONOR.Presentation.Mobile.TB.ViewModel.CustomMicPreset.Halo;
using RENNONOR.Presentation.Mobile.ViewModel;
using Timer = System.Timers.Timer;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.Dialogs
{
    public class RotateDeviceDialogViewModel : MobileObjectViewModel
    {
        #region Private Properties
        AUDIO_PATH EqualizerType { get; set; }
        Product Product { get; set; }
        /// <summary>
        /// Holds the preset option to edit, or null when a new preset is to be created; whether it
        /// is null chooses between the two navigation branches.
        /// </summary>
        private object Item2 { get; set; }
        /// <summary>
        /// In milliseconds: the dialog waits three seconds before navigating.
        /// </summary>
        private const int CLOSE_POPUP_TIME = 3000;
        private bool _buttonsBlocked;
        private Timer _timerClosePopup;
        #endregion

        #region Private Fields
        private string _buttonCancelLabel;
        private ICommand _cancelButtonClickedCommand;
        #endregion

        #region Constructors
        public RotateDeviceDialogViewModel() { }
        #endregion

        #region Public Methods
        public override Task Start(object obj)
        {
            // Each Start re-enables cancel and creates a new timer with AutoReset false, so
            // Elapsed fires once, three seconds after this call.
            _buttonsBlocked = false;
            _timerClosePopup = new Timer(CLOSE_POPUP_TIME);
            _timerClosePopup.AutoReset = false;
            _timerClosePopup.Elapsed += Timer_Elapsed;
            _timerClosePopup.Start();

            switch (obj)
            {
                // These patterns match exact generic types, so the caller must build the tuple
                // with object as its first type argument; a Tuple<Product, Option<...>> would
                // match none of them. Unmatched input falls to default and leaves Product, Item2
                // and EqualizerType as they were.
                case Tuple<object, Option<GAME_OPTION_PRESET>> tuple:
                    Product = tuple.Item1 as Product;
                    Item2 = tuple.Item2;
                    EqualizerType = AUDIO_PATH.GAME;
                    break;
                case Tuple<object, Option<MIC_OPTION_PRESET>> tuple:
                    Product = tuple.Item1 as Product;
                    Item2 = tuple.Item2;
                    EqualizerType = AUDIO_PATH.MIC;
                    break;
                case Tuple<object, Option<BLUETOOTH_OPTION_PRESET>> tuple:
                    Product = tuple.Item1 as Product;
                    Item2 = tuple.Item2;
                    EqualizerType = AUDIO_PATH.BLUETOOTH;
                    break;
                // Clearing Item2 sends the timer handler down the create branch.
                case Tuple<Product, AUDIO_PATH> tuple:
                    Product = tuple.Item1;
                    EqualizerType = tuple.Item2;
                    Item2 = null;
                    break;
                default:
                    break;
            }

            // The base is started with the extracted product, not with the tuple.
            return base.Start(Product);
        }

        #endregion

        #region Private Methods

        void Timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // System.Timers raises Elapsed on a thread-pool thread, so navigation and popping are
            // marshalled to the UI thread.
            Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
            {
                // With no option, navigation passes a two-item tuple and false; with an option, it
                // passes a three-item tuple carrying the option and true.
                if (Item2 == null)
                {
                    if (EqualizerType == AUDIO_PATH.GAME)
                    {
                        await MobileNavigation.NavigateLandscapeModeToAsync<CustomGamePresetHaloMobileViewModel, object>(
                            new Tuple<Product, AUDIO_PATH>(Product, EqualizerType), false);
                    }
                    else if (EqualizerType == AUDIO_PATH.MIC)
                    {
                        await MobileNavigation.NavigateLandscapeModeToAsync<CustomMicPresetHaloMobileViewModel, object>(
                            new Tuple<Product, AUDIO_PATH>(Product, EqualizerType), false);
                    }
                    else if (EqualizerType == AUDIO_PATH.BLUETOOTH)
                    {
                        await MobileNavigation.NavigateLandscapeModeToAsync<CustomBluetoothPresetHaloMobileViewModel, object>(
                            new Tuple<Product, AUDIO_PATH>(Product, EqualizerType), false);
                    }
                }
                else
                {
                    // The branch comes from the option's runtime type, not from EqualizerType,
                    // though Start sets both together.
                    switch (Item2)
                    {
                        case Option<GAME_OPTION_PRESET> item:
                            await MobileNavigation.NavigateLandscapeModeToAsync<CustomGamePresetHaloMobileViewModel, object>(
                            new Tuple<Product, AUDIO_PATH, Option<GAME_OPTION_PRESET>>(Product, EqualizerType, item), true);

                            break;
                        case Option<MIC_OPTION_PRESET> item:
                            await MobileNavigation.NavigateLandscapeModeToAsync<CustomMicPresetHaloMobileViewModel, object>(
                            new Tuple<Product, AUDIO_PATH, Option<MIC_OPTION_PRESET>>(Product, EqualizerType, item), true);
                            break;
                        case Option<BLUETOOTH_OPTION_PRESET> item:
                            await MobileNavigation.NavigateLandscapeModeToAsync<CustomBluetoothPresetHaloMobileViewModel, object>(
                            new Tuple<Product, AUDIO_PATH, Option<BLUETOOTH_OPTION_PRESET>>(Product, EqualizerType, item), true);
                            break;
                        default:
                            break;
                    }
                }

                // Navigation is awaited first, so the dialog is popped only after the preset
                // screen has been pushed.
                _timerClosePopup.Elapsed -= Timer_Elapsed;
                await MobileNavigation.PopAlertDialogAsync();
            });
        }

        async Task CancelButtonClicked()
        {
            // The flag turns repeated taps into no-ops; only the next Start clears it.
            if (_buttonsBlocked)
            {
                return;
            }
            _buttonsBlocked = true;
            // Stopping the timer before Elapsed fires means no navigation happens and the dialog
            // simply closes.
            _timerClosePopup.Stop();
            await MobileNavigation.PopAlertDialogAsync();
        }

        #endregion

        #region Public Properties

        public string ButtonCancelLabel { 
            get => _buttonCancelLabel;
            set 
            {
                _buttonCancelLabel = value;
                OnPropertyChanged(nameof(ButtonCancelLabel));
            }
        }

        public ICommand CancelButtonClickedCommand => _cancelButtonClickedCommand ??= new Xamarin.Forms.Command(async () => await CancelButtonClicked());
        #endregion
    }
}
