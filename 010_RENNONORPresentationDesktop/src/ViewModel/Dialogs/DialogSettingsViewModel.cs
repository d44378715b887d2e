/*
 * Backs a settings dialog for one product. The constructor derives version text, whether an update
 * exists, and a support link, and exposes them as properties that raise change notifications. Show
 * and Hide set the visibility flag and report it to the host through ShowAction, and Update
 * forwards to UpdateAction. Hide then drops both callbacks, so the host must assign them again
 * before the next Show. The commands are built on first access and cached, and each one closes the
 * dialog, starts an update, opens a link or restores the product's defaults.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using RENNONOR.Core.Localization;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Halo.HaloP;
using RENNONOR.Core.Products.Halo.HaloX;

namespace RENNONOR.Presentation.Desktop.ViewModel.Dialogs
{
    public class DialogSettingsViewModel : DesktopBaseViewModel
    {
        private bool _isSettingDialogVisible;
        private bool _hasNewVersion;
        private string _txVersion;
        private string _rxVersion;
        private string _techSupportURL;
        private readonly Product _product;

        public Action<bool> ShowAction { get; set; }
        public Action UpdateAction { get; set; }

        public DialogSettingsViewModel(Product product)
        {
            _product = product;
            TxVersion = product.FirmwareVersion.ToString();
            RxVersion = product.FirmwareVersion.ToString();
            // The comparison is strict, so a product already on its latest firmware gets false.
            HasNewVersion = product.LatestFirmwareVersion > product.FirmwareVersion;
            // Any product that is not a HaloXProduct, HaloP included, gets the P support link.
            TechSupportURL = product is HaloXProduct ? Localized.SupportLinkX : Localized.SupportLinkP;
        }

        /// <summary>
        /// This only resets the flag and does not invoke ShowAction, so no host callback runs.
        /// </summary>
        public void SetInitialSettingsDialogValues()
        {
            IsSettingDialogVisible = false;
        }

        public void Show()
        {
            IsSettingDialogVisible = true;
            // Without a registered host callback, only the bindable flag changes.
            ShowAction?.Invoke(true);
        }

        public void Update()
        {
            UpdateAction?.Invoke();
        }

        public void Hide()
        {
            IsSettingDialogVisible = false;
            ShowAction?.Invoke(false);
            // This runs after the false notification so the host still hears about the close.
            // Until the host assigns new callbacks, Show only sets the flag and Update does
            // nothing.
            ClearActions();
        }

        private void ClearActions()
        {
            ShowAction = null;
            UpdateAction = null;
        }

        /// <summary>
        /// This setter and the ones below notify on every assignment, even when the value is
        /// unchanged.
        /// </summary>
        public bool IsSettingDialogVisible
        {
            get => _isSettingDialogVisible;
            set
            {
                _isSettingDialogVisible = value;
                OnPropertyChanged(nameof(IsSettingDialogVisible));
            }
        }

        public bool HasNewVersion
        {
            get => _hasNewVersion;
            set
            {
                _hasNewVersion = value;
                OnPropertyChanged(nameof(HasNewVersion));
            }
        }

        public string TxVersion
        {
            get => _txVersion;
            set
            {
                _txVersion = value;
                OnPropertyChanged(nameof(TxVersion));
            }
        }

        public string RxVersion
        {
            get => _rxVersion;
            set
            {
                _rxVersion = value;
                OnPropertyChanged(nameof(RxVersion));
            }
        }

        public string TechSupportURL
        {
            get => _techSupportURL;
            set
            {
                _techSupportURL = value;
                OnPropertyChanged(nameof(TechSupportURL));
            }
        }

        #region Commands

        private ICommand _dialogDiagnosticsCloseClickedCommand;
        /// <summary>
        /// The null-coalescing assignment creates the command once, and every later read returns
        /// the same instance.
        /// </summary>
        public ICommand DialogSettingCloseClickedCommand => _dialogDiagnosticsCloseClickedCommand
            ?? (_dialogDiagnosticsCloseClickedCommand = new Command(() =>
            {
                Hide();
            }));

        private ICommand _updateClickedCommand;
        public ICommand UpdateClickedCommand => _updateClickedCommand
            ?? (_updateClickedCommand = new Command(() =>
            {
                Update();
            }));

        private ICommand _privacyPolicyClickedCommand;
        public ICommand PrivacyPolicyClickedCommand => _privacyPolicyClickedCommand
            ?? (_privacyPolicyClickedCommand = new Command(async () =>
            {
                await OpenBrowserInAppOrApp(Localization.Localized.PrivacyPolicyLink);
            }));

        private ICommand _fAQsClickedCommand;
        public ICommand FAQsClickedCommand => _fAQsClickedCommand
            ?? (_fAQsClickedCommand = new Command(async () =>
            {
                await OpenBrowserInAppOrApp(Localization.Localized.FAQLink);
            }));

        private ICommand _techSupportClickedCommand;
        public ICommand TechSupportClickedCommand => _techSupportClickedCommand
            ?? (_techSupportClickedCommand = new Command(async () =>
            {
                // The URL is read when the command runs, so a later change to TechSupportURL
                // changes where it goes.
                await OpenBrowserInAppOrApp(TechSupportURL);
            }));

        private ICommand _restoreClickedCommand;
        public ICommand RestoreClickedCommand => _restoreClickedCommand
            ?? (_restoreClickedCommand = new Command(() =>
            {
                // The headset restores its factory settings; the product broadcasts them.
                _product.RestoreDefaults();
            }));

        #endregion
    }
}
