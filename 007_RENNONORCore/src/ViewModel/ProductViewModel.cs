using System.Threading.Tasks;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Products;
using RENNONOR.Core.Utilities;

namespace RENNONOR.Core.ViewModel
{
    /// <summary>
    /// Generic view model that supports a product.
    /// </summary>
    public abstract class ProductViewModel : BaseViewModel<Product>
    {
        /// <summary>
        /// The Product.
        /// </summary>
        public Product Product { get; set; }

        /// <summary>
        /// The Product marketing name.
        /// </summary>
        string _productName = string.Empty;

        /// <summary>
        /// The Product console name.
        /// </summary>
        string _platformName = string.Empty;

        /// <summary>
        /// The App version.
        /// </summary>
        string _appVersion = string.Empty;

        /// <summary>
        /// The Firmware version.
        /// </summary>
        string _firmwareVersion = string.Empty;

        /// <summary>
        /// Constructor.
        /// </summary>
        protected ProductViewModel()
        {
        }

        /// <summary>
        /// Transition in.
        /// </summary>
        /// <param name="product">  Product. </param>
        /// <returns></returns>
        public override async Task Start(Product product)
        {
            // The product must be non-null, and its FirmwareVersion must be set because ToString()
            // is called on it.
            Logger.T(product.GetType().Name);

            Product = product;

            // These setters raise PropertyChanged, so bound views refresh before the base Start
            // registers handlers.
            ProductName = Product.MarketingName;
            ConsoleName = Product.ConsoleName;
            FirmwareVersion = Product.FirmwareVersion.ToString();
            // Example: a version of "2.1" and a build of "45" show as "2.1 (45)".
            AppVersion = GlobalState.Instance.BuildInfo.VersionString + " (" + GlobalState.Instance.BuildInfo.BuildString + ")";

            await base.Start();
        }

        /// <summary>
        /// Get resigned: push ourself off the stack.
        /// </summary>
        protected override void Resign(ViewModelResults results)
        {
            Logger.T();

            base.Resign(results);

        }

        /// <summary>
        /// Catch the product unavailable event.
        /// </summary>
        /// <param name="product"></param>
        protected override void OnProductUnavailable(Product product)
        {
            Logger.I($"OnProductDisconnected(): {product}");

            // Reference equality: only the product this view model was started with makes it
            // resign.
            if (product == Product)
            {
                Logger.I("Our product has disconnected.");

                // Resign is called with no product, which makes the base Resign throw
                // HardwareConnectionException after unregistering.
                Resign(new ViewModelResults());
            }
        }

        public virtual string ProductName
        {
            get { return _productName; }

            set
            {
                _productName = value;
                OnPropertyChanged(nameof(ProductName));
            }
        }

        public virtual string ConsoleName
        {
            // The backing field is named for the platform but holds the console name.
            get { return _platformName; }
            set
            {
                _platformName = value;
                OnPropertyChanged(nameof(ConsoleName));
            }
        }

        public virtual string AppVersion
        {
            get { return _appVersion; }
            set
            {
                _appVersion = value;
                OnPropertyChanged(nameof(AppVersion));
            }
        }

        public virtual string FirmwareVersion
        {
            get { return _firmwareVersion; }
            set
            {
                _firmwareVersion = value;
                OnPropertyChanged(nameof(FirmwareVersion));
            }
        }
    }
}
