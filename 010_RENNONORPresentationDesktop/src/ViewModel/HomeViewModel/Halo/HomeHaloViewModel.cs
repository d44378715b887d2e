/*
 * Hosts the Halo home screen. Start keeps the product as HaloProduct, awaits the base start and
 * registers this object as the product's listeners and as each child view model's callback
 * interface. It then resets to the Dashboard tab and starts the five child view models.
 * OnAppearing and OnDisappearing pair listener registration with its removal, and OnDisappearing
 * also releases both alert dialogs. When the product is unloaded, becomes unavailable or fails
 * without recovery, navigation returns to the root page on the main thread.
 */
using System;
using RENNONOR.Presentation.Desktop.Localization;
using RENNONOR.Presentation.Desktop.ViewModel.DashboardViewModel.Halo;
using RENNONOR.Presentation.Desktop.ViewModel.CustomizeViewModel;
using RENNONOR.Presentation.Desktop.ViewModel.EqualizerViewModel.Halo;
using RENNONOR.Presentation.Desktop.ViewModel.HeadsetDescriptionViewModel.Halo;
using RENNONOR.Presentation.Desktop.ViewModel.HotkeysViewModel.Halo;
using RENNONOR.Presentation.Desktop.Interfaces.Halo;
using RENNONOR.Core;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Halo;
using RENNONOR.Core.Products.Halo.Listeners;
using RENNONOR.Core.ViewModel.HomeViewModel;
using System.Threading.Tasks;
using RENNONOR.Presentation.Desktop.ViewModel.Utilities;
using RENNONOR.Presentation.Desktop.ViewModel.SoftwareUpdateViewModel;

namespace RENNONOR.Presentation.Desktop.ViewModel.HomeViewModel.Halo
{
    public abstract partial class HomeHaloViewModel : DesktopProductDialogBaseViewModel, IHaloSettingsListener, IHaloAdvancedEQSettingsListener, IHeadsetDescription, IDashboardGame, IDashboardMic, IDashboardSHH, IDashboardANC, ICustomize, IEqualizer, IHotkeys, ISocialMediaManager
    {
        #region Socials
        DesktopSocialMediaManager _socialMediaManager;
        #endregion

        /// <summary>
        /// Set by Start with an as-cast, so it is null when the started product is not a
        /// HaloProduct.
        /// </summary>
        protected HaloProduct HaloProduct { get; set; }

        /// <summary>
        /// The child view models are not created here. They must be assigned before Start, which
        /// dereferences each of them.
        /// </summary>
        public HeadsetDescriptionHaloViewModel HeadsetDescriptionVM { get; set; }
        public DashboardHaloViewModel DashboardHaloVM { get; set; }
        public EqualizerHaloViewModel EqualizerHaloVM { get; set; }
        public CustomizeHaloViewModel CustomizeHaloVM { get; set; }
        public HotkeysHaloViewModel HotkeysHaloVM { get; set; }

        public string EqualizerDescription
        {
            // The number is formatted into the localized instruction text each time the property
            // is read.
            get => string.Format(Localized.EqualizerInstruction, 10);
        }
       
#region Constructor / Activities
        public HomeHaloViewModel()
        {
            // DebugIsVisible is set from the run mode at construction, before any product exists.
            UpdateRunMode();
        }
        public virtual void OnAppearing()
        {
            // Returns early until Start has set a Halo product. Start then calls this right after
            // registering listeners itself, so registration runs twice in a row.
            if (HaloProduct == null)
                return;

            HaloProduct.RegisterWorkflowEvents();
            SetHaloListeners();

            HeadsetDescriptionVM.OnAppearing();
            DashboardHaloVM.OnAppearing();
        }
        protected virtual void OnUnrecoverFailed(Product product, Error error)
        {
            product.Endpoints.ForEach(endpoint => { endpoint.Disconnect(); });
            product.Unload(false);
            product = null;


            // The return to the root page is posted to the main thread without waiting, so this
            // handler returns at once.
            Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
            {
                await CSNavigation.GoRoot();
            });
        }
        public virtual void OnDisappearing()
        {
            // Listeners are removed before the child view models shut down, so device callbacks
            // stop reaching them first.
            RemoveHaloListeners();

            HeadsetDescriptionVM.OnDisappearing();
            DashboardHaloVM.OnDisappearing();
            EqualizerHaloVM.OnDisappearing();
            EqualizerHaloVM.ClearEqualizerAlertDialog();
            CustomizeHaloVM.OnDisappearing();
            HotkeysHaloVM.OnDisappearing();

            // Both alert dialogs are cleared and released together with their binding hooks; the
            // null-conditional skips a dialog that was never created.
            CustomAlertDialog?.Clear();
            SetAlertDialogBindingContext = null;
            CustomAlertDialog = null;

            SoftwareUpdateAlertDialog?.Clear();
            SetAlertSWUpdateDialogBindingContext = null;
            SoftwareUpdateAlertDialog = null;
            
        }

        public override async Task Start(object objProduct)
        {
            var product = objProduct as Product;
            
            HaloProduct = product as HaloProduct;

            // The base start is awaited first, and the child view models start only after
            // OnAppearing has registered them with HaloProduct.
            await base.Start(product);
            SetHaloListeners();
            SelectedTab = Tabs.Dashboard;//To reset when we re-enter HomeViewModel
            // The software update entry is shown for RecommendedUp, RecommendedDown and Forced;
            // any other priority hides it.
            SwUpdateIsVisible = SoftwarePriority == FW_RELEASE_PRIORITY.RecommendedUp 
                                || SoftwarePriority == FW_RELEASE_PRIORITY.RecommendedDown 
                                || SoftwarePriority == FW_RELEASE_PRIORITY.Forced;

            OnAppearing();

            HeadsetDescriptionVM.Start(product);
            DashboardHaloVM.Start(product);
            EqualizerHaloVM.Start(product);
            CustomizeHaloVM.Start(product);
            HotkeysHaloVM.Start(product);
        }
        
        protected override void OnProductUnloaded(Product product, bool duringUpdate)
        {
            // An unload during an update is ignored, so the screen does not navigate away.
            if (duringUpdate)
                return;

            // Unloads of any other product are ignored.
            if (product == HaloProduct)
            {
                base.OnProductUnloaded(product, duringUpdate);
                
                Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                {
                    RENNONOR.Core.Locator.RENNONORLocator.Instance.Resolve<Core.Services.ConnectStatus.IConnectStatusService>().ConnectedStatus = Core.Services.ConnectStatus.IConnectStatusService.AppConnectStatus.NotConnected;
                    CSNavigation.GoRoot();
                });
            }
        }
        
     

        protected async override void OnProductUnavailable(Product product)
        {
            // The connect status update, the base handling and the navigation all run on the main
            // thread, in that order.
            await Xamarin.Forms.Device.InvokeOnMainThreadAsync(async () =>
            {
                if (product == Product)
                {
                    RENNONOR.Core.Locator.RENNONORLocator.Instance.Resolve<Core.Services.ConnectStatus.IConnectStatusService>().ConnectedStatus = Core.Services.ConnectStatus.IConnectStatusService.AppConnectStatus.NotConnected;
                    base.OnProductUnavailable(product);
                    await CSNavigation.GoRoot();
                }
            });

        }
#endregion

#region Handle Tabs & UI RunTimeMode

        public void TabCommand(string strSelectedTab)
        {
            try
            {
                // The TryParse result is ignored: an unknown name leaves selectedTab at the enum's
                // default value, which is then handled like any other tab.
                Enum.TryParse(strSelectedTab, out Tabs selectedTab);
                // Reselecting the current tab returns before the hotkey manager or any child view
                // model is touched.
                if (selectedTab == SelectedTab)
                    return;

                SelectedTab = selectedTab;

                // On every tab change, the hotkey manager is told whether the Hotkeys tab is open
                // before the new tab's view model appears.
                HotkeysHaloVM.HotKeyManager.IsHotkeysTabOpen = SelectedTab == Tabs.Hotkeys;
                HotkeysHaloVM.HotKeyManager.AddMonitorForEventsMatchingMask();

                // Only these three tabs refresh a child view model; any other tab just changes
                // SelectedTab.
                switch (SelectedTab)
                {
                    case Tabs.AudioSettings:
                        EqualizerHaloVM?.OnAppearing();
                        break;
                    case Tabs.Customize:
                        CustomizeHaloVM?.OnAppearing();
                        break;
                    case Tabs.Dashboard:
                        DashboardHaloVM?.OnAppearing();
                        break;
                }
            }
            catch(Exception e)
            {
                // The exception is logged and swallowed, and SelectedTab may already have changed
                // by then.
                Logger.E("HomeViewModel => TabCommand(): " + e.Message, "C:\\action-runners\\RENNONOR-WPF\\_work\\rennonor\\rennonor\\rennonor\\RENNONOR.Presentation.Desktop\\ViewModel\\HomeViewModel\\Halo\\HomeHaloViewModel.cs", "TabCommand", 235);
            }
        }

        void SetHaloListeners()
        {
            HaloProduct.SettingsListener = this;
            HaloProduct.AdvancedEQSettingsListener = this;
            // Assigning null before += drops every earlier subscriber, so the repeated call from
            // Start and OnAppearing leaves exactly one handler.
            HaloProduct.Unloaded = null;
            HaloProduct.Unloaded += OnProductUnloaded;

            HaloProduct.UnrecoverFailed = null;
            HaloProduct.UnrecoverFailed += OnUnrecoverFailed;

            // Each child view model gets this object as its callback interface.
            HeadsetDescriptionVM.IHeadsetDescription = this; //IHeadsetDescription Interface
            DashboardHaloVM.IDashboardGame = this; //IDashboardGame Interface
            DashboardHaloVM.IDashboardANC = this; //IDashboardANC Interface
            DashboardHaloVM.IDashboardSHH = this; //IDashboardSHH Interface
            DashboardHaloVM.IDashboardMic = this; //IDashboardMic Interface

            EqualizerHaloVM.IEqualizer = this; //IEqualizer Interface

            CustomizeHaloVM.ICustomize = this; //ICustomize Interface

            HotkeysHaloVM.HotKeys = this; //IHotkeys Interface
        }

        void RemoveHaloListeners()
        {

            // Undoes SetHaloListeners. UnrecoverFailed is set to null after unsubscribing, which
            // also clears any other subscriber.
            HaloProduct.SettingsListener = null;
            HaloProduct.AdvancedEQSettingsListener = null;
            HaloProduct.Unloaded -= OnProductUnloaded;
            HaloProduct.UnrecoverFailed -= OnUnrecoverFailed;
            HaloProduct.UnrecoverFailed = null;
            HeadsetDescriptionVM.IHeadsetDescription = null;
            DashboardHaloVM.IDashboardGame = null;
            DashboardHaloVM.IDashboardANC = null;
            DashboardHaloVM.IDashboardSHH = null;
            DashboardHaloVM.IDashboardMic = null;
            EqualizerHaloVM.IEqualizer = null;
            CustomizeHaloVM.ICustomize = null;
        }

        Tabs _selectedTab;
        public Tabs SelectedTab
        {
            get => _selectedTab;
            set
            {
                // Setting the same tab again raises no notification and leaves
                // AudioHubApp.CurrentTab unchanged.
                if (_selectedTab == value)
                    return;

                _selectedTab = value;
                // The tab is also published as its integer value on AudioHubApp.CurrentTab.
                AudioHubApp.CurrentTab = (int)_selectedTab;

                OnPropertyChanged(nameof(SelectedTab));
            }
        }

       
        #endregion

    }
}
