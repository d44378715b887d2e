/*
 * Base view model that takes a Product in Start and exposes its marketing name, console name and
 * firmware version, plus the app's version and build string, as change-notifying properties for
 * binding. Start fills these before awaiting the base Start, so they are already set when base
 * start-up runs.
 */
using System.Threading.Tasks;
using RENNONOR.Core;
using RENNONOR.Core.Diagnostic;
using RENNONOR.Core.Products;
using RENNONOR.Presentation.Desktop.Services.Dialog;

namespace RENNONOR.Presentation.Desktop.ViewModel
{
    public abstract class ProductViewModel
        : DesktopBaseViewModel<object>
    {
        public Product Product { get; set; }

        #region Props
        string _productName = string.Empty;
        string _platformName = string.Empty;
        string _appVersion = string.Empty;
        string _firmwareVersion = string.Empty;
        #endregion Props

        /// <summary>
        /// productObj must be a non-null Product: otherwise the as-cast yields null and GetType()
        /// on it throws.
        /// </summary>
        public override async Task Start(object productObj)
        {
            var product = productObj as Product;

            Logger.T(product.GetType().Name);

            Product = product;
            ProductName = Product.MarketingName;
            ConsoleName = Product.ConsoleName;
            // In bootloader mode the firmware version is left empty instead of being read from the
            // product.
            FirmwareVersion = Product.IsInBootloaderMode ? string.Empty : Product.FirmwareVersion.ToString();
            // Formats the version followed by the build in parentheses; for example, "2.1.0" and
            // "57" give "2.1.0 (57)".
            AppVersion = GlobalState.Instance.BuildInfo.VersionString + " (" + GlobalState.Instance.BuildInfo.BuildString + ")";

            await base.Start();
        }

        public virtual string ProductName
        {
            get => _productName;
            set
            {
                _productName = value;
                OnPropertyChanged(nameof(ProductName));
            }
        }
        /// <summary>
        /// Backed by _platformName.
        /// </summary>
        public virtual string ConsoleName
        {
            get => _platformName;
            set
            {
                _platformName = value;
                OnPropertyChanged(nameof(ConsoleName));
            }
        }
        public virtual string AppVersion
        {
            get => _appVersion;
            set
            {
                _appVersion = value;
                OnPropertyChanged(nameof(AppVersion));
            }
        }
        public virtual string FirmwareVersion
        {
            get => _firmwareVersion;
            set
            {
                _firmwareVersion = value;
                OnPropertyChanged(nameof(FirmwareVersion));
            }
        }
    }
}
