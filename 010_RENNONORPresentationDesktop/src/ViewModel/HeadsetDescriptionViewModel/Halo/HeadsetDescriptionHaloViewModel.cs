/*
 * Base view model behind the Halo headset description screen, exposing bindable properties that
 * raise change notifications only when a value actually changes. Start casts the product and calls
 * OnAppearing. OnAppearing fills in the name and version text, works out whether a firmware update
 * is available, resolves the audio volume service if none was set, and pushes battery, transmitter
 * state and game volume to the attached IHeadsetDescription. OnDisappearing detaches that
 * receiver. The volume and mute setters forward their values to the audio master volume service,
 * so the service must be resolved first.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Halo;
using static RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;
using RENNONOR.Presentation.Desktop.Interfaces.Halo;
using RENNONOR.Presentation.Desktop.Localization;

namespace RENNONOR.Presentation.Desktop.ViewModel.HeadsetDescriptionViewModel.Halo
{
    public abstract class HeadsetDescriptionHaloViewModel : BindableObject
    {
        float _volumeValue;
        float _batteryPercent;
        bool _isFWUpdateAvailable;
        bool _isConnected;
        bool _isModeVisible;
        bool _isVolumeMute;
        string _trasnmitterMode;
        string _connectionStatus;
        string _productName;
        string _txVersion;
        string _rxVersion;

        ICommand _volumeClickedCommand;

        /// <summary>
        /// Null when Start received a product that is not a HaloProduct; OnAppearing then returns
        /// without doing anything.
        /// </summary>
        protected HaloProduct HaloProduct { get; set; }

        /// <summary>
        /// Receives the pushed battery, transmitter and volume values. OnDisappearing clears it,
        /// and every call on it uses ?. so a missing receiver is skipped.
        /// </summary>
        public IHeadsetDescription IHeadsetDescription { get; set; }
        public IAudioMasterVolume AudioMasterVolume { get; set; }


        public HeadsetDescriptionHaloViewModel()
        {
        }

        public virtual void OnAppearing()
        {
            if (HaloProduct == null)
                return;

            if (AudioMasterVolume == null)
            {
                // Resolved through Xamarin.Forms DependencyService only when no instance is set,
                // so an assigned instance is kept.
                AudioMasterVolume = DependencyService.Get<IAudioMasterVolume>();
            }

            // update fields
            ProductName = HaloProduct.MarketingName;
            RxVersion = HaloProduct.FirmwareVersion.ToString();
            TxVersion = HaloProduct.FirmwareVersion.ToString();

            IsFWUpdateAvailable = CheckForFWUpdate(HaloProduct);


            // request data updates
            IHeadsetDescription?.OnBatteryInfoChanged(HaloProduct.BatteryInfo);
            IHeadsetDescription?.OnTXStateChanged(HaloProduct.TXState);
            IHeadsetDescription?.OnMasterVolumeChanged(HaloProduct.GameVolume);
        }

        public virtual void OnDisappearing()
        {
            IHeadsetDescription = null;
        }

        public virtual void Start(Product product)
        {
            HaloProduct = product as HaloProduct;

            // Start is the entry point and sets HaloProduct before OnAppearing reads it.
            // Subclasses set their own typed reference before calling here.
            OnAppearing();
        }

        void VolumeCommand()
        {
            // Flipping the property runs its setter, which notifies bindings and pushes the mute
            // state to AudioMasterVolume.
            IsVolumeMute = !IsVolumeMute;
        }

        bool CheckForFWUpdate(Product product)
        {
            // True only when the latest firmware version is strictly greater than the installed
            // one; equal versions give false. It reads HaloProduct, so Start must have set a
            // HaloProduct.
            return HaloProduct.LatestFirmwareVersion > HaloProduct.FirmwareVersion;
        }

        void UpdateMasterVolume(float masterVolume)
        {
            AudioMasterVolume.MasterVolumeLevel = masterVolume;
        }

        public virtual void OnTXStateChanged(TX_STATE state)
        {
            // Default label for any state a subclass does not handle itself, so every state other
            // than the console-specific one shows PC mode.
            TransmitterMode = Localized.PCMode;
        }

        public virtual string Console
        {
            get { throw new NotImplementedException(); }
        }

        public float VolumeValue
        {
            get { return _volumeValue; }
            set {
                // Values above 1.0 are stored as 0.0: setting 1.5 stores 0.0, while 1.0 and
                // anything below it pass through unchanged.
                if (value > 1.0f) { value = 0.0f; }

                // Returning on an equal value avoids a second notification and a second push to
                // the master volume.
                if (_volumeValue == value)
                    return;

                _volumeValue = value;
                OnPropertyChanged();
                // Needs AudioMasterVolume, which OnAppearing resolves; bindings are notified
                // before the service is updated.
                UpdateMasterVolume(value);
            }
        }

        public float BatteryPercent
        {
            get { return _batteryPercent; }
            set
            {
                if (_batteryPercent == value)
                    return;

                _batteryPercent = value;
                OnPropertyChanged();
            }
        }

        public bool IsFWUpdateAvailable
        {
            get { return _isFWUpdateAvailable; }
            set
            {
                if (_isFWUpdateAvailable == value)
                    return;

                _isFWUpdateAvailable = value;
                OnPropertyChanged();
            }
        }

        public bool IsConnected
        {
            get { return _isConnected; }
            set
            {
                if (value == _isConnected)
                    return;

                _isConnected = value;
                OnPropertyChanged();
            }
        }

        public bool IsModeVisible
        {
            get { return _isModeVisible; }
            set
            {
                if (value == _isModeVisible)
                    return;

                _isModeVisible = value;
                OnPropertyChanged();
            }
        }

        public bool IsVolumeMute
        {
            get { return _isVolumeMute; }
            set
            {
                if (value == _isVolumeMute)
                    return;

                _isVolumeMute = value;
                OnPropertyChanged();
                // As with the volume, the service gets the mute state after bindings are notified.
                AudioMasterVolume.MuteMasterVolume = value;
            }
        }

        public string TransmitterMode
        {
            get { return _trasnmitterMode; }
            set
            {
                if (value == _trasnmitterMode)
                    return;

                _trasnmitterMode = value;
                OnPropertyChanged();
            }
        }

        public string ConnectionStatus
        {
            get { return _connectionStatus; }
            set
            {
                if (value == _connectionStatus)
                    return;

                _connectionStatus = value;
                OnPropertyChanged();
            }
        }

        public string ProductName
        {
            get { return _productName; }
            set
            {
                if (value == _productName)
                    return;

                _productName = value;
                OnPropertyChanged();
            }
        }

        public string TxVersion
        {
            get { return _txVersion; }
            set
            {
                if (value == _txVersion)
                    return;

                _txVersion = value;
                OnPropertyChanged();
            }
        }

        public string RxVersion
        {
            get { return _rxVersion; }
            set
            {
                if (value == _rxVersion)
                    return;

                _rxVersion = value;
                OnPropertyChanged();
            }
        }

        public ICommand VolumeClickedCommand
        {
            // Created on first access and reused afterwards; running it toggles IsVolumeMute.
            get { return _volumeClickedCommand ?? (_volumeClickedCommand = new Command(VolumeCommand)); }
        }
    }
}
