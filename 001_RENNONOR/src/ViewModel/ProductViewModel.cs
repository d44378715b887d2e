using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using RENNONOR.Products;
using RENNONOR.Resources.Localization;
using RENNONOR.Utilities;

namespace RENNONOR.ViewModel
{
   public abstract class ProductViewModel : BaseViewModel<Product>
   {
      private const String IS_DIAGNOSTICS_ENABLED = "IsDiagnosticsEnabled";
      private const Int32 EASTEREGG_COUNT = 10;

      private String _productName = String.Empty;
      private String _platformName = String.Empty;
      private String _appVersion = String.Empty;
      private String _firmwareVersion = String.Empty;

      protected Int32 _easterEgg = 0;
      private Boolean _isDiagnosticsVisible = false;

      public Product Product { get; set; }

      private ICommand _easterEggClickedCommand;
      private ICommand _diagnosticsClickedCommand;

      protected ProductViewModel()
      {}

      private void VerifyEasterEggAccess()
      {
         if(this._easterEgg < EASTEREGG_COUNT)
         {
            this._easterEgg++;
            this.IsDiagnosticsVisible = this._easterEgg >= EASTEREGG_COUNT;
         }
      }

      public virtual String ProductName
      {
         get => this._productName;
         set
         {
            this._productName = value;
            OnPropertyChanged(nameof(ProductName));
         }
      }

      public virtual String ConsoleName
      {
         get => this._platformName;
         set
         {
            this._platformName = value;
            OnPropertyChanged(nameof(ConsoleName));
         }
      }

      public virtual String AppVersion
      {
         get => this._appVersion;
         set
         {
            this._appVersion = value;
            OnPropertyChanged(nameof(AppVersion));
         }
      }

      public virtual String FirmwareVersion
      {
         get => this._firmwareVersion;
         set
         {
            this._firmwareVersion = value;
            OnPropertyChanged(nameof(FirmwareVersion));
         }
      }

      public Boolean IsDiagnosticsVisible
      {
         get
         {
            if(Preferences.ContainsKey(IS_DIAGNOSTICS_ENABLED))
            {
               this._isDiagnosticsVisible = Preferences.Get(IS_DIAGNOSTICS_ENABLED, false);
            }

            return this._isDiagnosticsVisible;
         }
         set
         {
            this._isDiagnosticsVisible = value;

            if(this._isDiagnosticsVisible)
            {
               Preferences.Set(IS_DIAGNOSTICS_ENABLED, true);
            }

            OnPropertyChanged(nameof(IsDiagnosticsVisible));
         }
      }

      public ICommand EasterEggClickedCommand => this._easterEggClickedCommand
         ?? (this._easterEggClickedCommand = new Command(VerifyEasterEggAccess));

      public ICommand DiagnosticsClickedCommand => this._diagnosticsClickedCommand
         ?? (this._diagnosticsClickedCommand = new Command(() => Navigation.NavigateToAsync<ViewModel.DiagnosticsViewModel.DiagnosticsViewModel>()));

      public override async Task Start(Product product)
      {
         Logger.T(product.GetType().Name);
         Product = product;
         ProductName = Product.MarketingName;
         ConsoleName = Product.ConsoleName;
         FirmwareVersion = Product.FirmwareVersion.ToString();

         AppVersion = $"{GlobalState.Instance.BuildInfo.VersionString} ({GlobalState.Instance.BuildInfo.BuildString})";
         await base.Start();
      }

      protected override void Resign(ViewModelResults results)
      {
         Logger.T();
         base.Resign(results);
      }

      protected override void OnProductDisconnected(Product product)
      {
         Logger.I($"OnProductDisconnected(): {product}");

         try
         {
            // If our product has been unplugged, go back to the landing page...
            if(product == Product)
            {
               Logger.I("Our product has disconnected.");
               Resign(new ViewModelResults(this));
            }
         }
         catch(HardwareConnectionException)
         {
            // Can happen if the VM is in an indeterminant state where the connection is either already gone or being removed.
            Device.BeginInvokeOnMainThread(async () =>
            {
               Logger.I("Setting navigation page to LandingViewModel...");
               await Navigation.SetNewNavigationPageAsync<LandingViewModel>();
            });
         }
      }

      protected async Task OpenBrowserInAppOrApp(String uri)
      {
         await Browser.OpenAsync(uri, new BrowserLaunchOptions
         {
            LaunchMode = BrowserLaunchMode.SystemPreferred,
            TitleMode = BrowserTitleMode.Default,
            PreferredToolbarColor = Color.Black,
            PreferredControlColor = Color.White
         });
      }
   }
}
