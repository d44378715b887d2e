/*
 * Drives screen navigation for a Xamarin.Forms app. It turns a view-model type into a page, then
 * either pushes that page on the RENNONORNav stack or installs it as the main page, and it shows
 * popup dialogs through Rg.Plugins.Popup. Page navigation goes through CreatePageAndBindAndFill,
 * which looks up the mapped page type, reuses a cached page from Pages or creates one, resolves
 * the view model from RENNONORLocator, awaits its Start, binds it and sends an analytics screen
 * event. Pages is the shared state, and SetNewNavigationPageAsync empties it before building a new
 * root. Landscape navigation sets IScreenOrientationService in a fixed order per platform around
 * the push or pop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using RENNONOR.Core;
using RENNONOR.Core.Analytics;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Services.Navigation;
using RENNONOR.Presentation.Mobile.Services.ScreenOrientation;
using RENNONOR.Presentation.Mobile.ViewModel;
using RENNONOR.Presentation.Mobile.ViewModel.Utilities;
using Xamarin.Forms;
using XamarinApplication = Xamarin.Forms.Application;

namespace RENNONOR.Presentation.Mobile.Services.Navigation
{
    /// <summary>
    /// Keeps one cached page instance per view type in Pages and reuses it on later navigations,
    /// unless forceNewPage is set, the cached page is still on a stack, or the whole cache is released.
    /// </summary>
    public class MobileNavigationService : NavigationService,
                                           IMobileNavigationService
    {
        /// <summary>
        /// Backing store for Pages. It is created on first read and replaced by
        /// ReleaseAllPagesOnMemory. Values are page instances keyed by their view type.
        /// </summary>
        private IDictionary<Type, object> _pages;
        public IDictionary<Type, object> Pages
        {
            get
            {
                if (_pages == null)
                {
                    _pages = new Dictionary<Type, object>();
                }
                return _pages;
            }
        }

        /// <summary>
        /// Set to the class name of the view model most recently resolved by
        /// CreatePageAndBindAndFill or by the parameterized popup push.
        /// </summary>
        private string _latestViewModel { get; set; }

        /// <summary>
        /// False when the stack is null or empty, which makes GoRoot, GoBack and
        /// GoBackFromLandscape do nothing.
        /// </summary>
        private bool CanGoBack
        {
            get { return RENNONORNav.NavigationStack != null && RENNONORNav.NavigationStack.Count > 0; }
        }

        /// <summary>
        /// True when there is no stack or it holds at most one page. With only the root page, Count
        /// is 1 and the result is true.
        /// </summary>
        public override bool IsTheLastScreen
        {
            get { return RENNONORNav.NavigationStack == null || !(RENNONORNav.NavigationStack.Count > 1); }
        }


        #region Navigation Forwards

        public override async Task GoRoot()
        {
            if (CanGoBack)
            {
                // Pops without animation, leaving only the root page.
                await RENNONORNav.PopToRootAsync(false);
            }
        }

        public override async Task GoBack()
        {
            if (CanGoBack)
            {
                await RENNONORNav.PopAsync(true);
            }
        }

        public string LatestViewModel
        {
            get
            {
                // The last entry of NavigationStack is the page on top. The result is the class
                // name of that page's binding context, for example HomeViewModel for a HomeScreen
                // bound by CreatePageAndBindAndFill, or an empty string when the stack is empty.
                var latestPage = RENNONORNav.NavigationStack.LastOrDefault();
                if (latestPage != null)
                {
                    return latestPage.BindingContext.GetType().Name;
                }

                return string.Empty;
            }
        }

        public async Task NavigateToAsync<TVM>() where TVM : MobileBaseViewModel
        {
            try
            {
                // Any failure, including an unmapped view model, is logged and swallowed. The
                // caller then sees a completed task and no new page.
                var page = await CreatePageAndBindAndFill(typeof(TVM));
                await RENNONORNav.PushAsync(page, true);
            }
            catch(Exception ex)
            {
                Logger.E(ex.Message);
            }
           
        }

        public async Task NavigateToAsync<TVM, TParameter>(TParameter parameter, bool forceNewPage = false) where TVM : MobileBaseViewModel
        {
            // Unlike the overload above, exceptions here reach the caller. forceNewPage makes
            // CreateInstance discard a cached page of this type.
            var page = await CreatePageAndBindAndFill(typeof(TVM), parameter, forceNewPage);
            await RENNONORNav.PushAsync(page, true);
        }

        //THIS PACKAGE IS ONLY USED IN THE CUSTOM EQ CURVE WORKFLOW
        //FOR IOS IT IS NECESSARY SOME TWEAKS WHEN THE NAVIGATION FLOW INCLUDES TRANSITION IN BOTH PORTRAIT AND LANDSCAPE MODE
        //WITHOUT THIS PACKAGE THE USER CAN GET IN UNSTABLE STATES 
        //IT DOES NOT APPLY TO ANDROID
        public async Task NavigateLandscapeModeToAsync<TVM, TParameter>(TParameter parameter, bool forceNewPage = false) where TVM : MobileBaseViewModel
        {
            // The page and its view model are fully built before any orientation change.
            var view = await CreatePageAndBindAndFill(typeof(TVM), parameter, forceNewPage);

            if (Xamarin.Forms.Device.RuntimePlatform== Xamarin.Forms.Device.iOS)
            {
                // When the device is already landscape on iOS, portrait is requested first and
                // given time to settle before landscape is requested again.
                if (DependencyService.Get<IScreenOrientationService>().Landscape)
                {
                    DependencyService.Get<IScreenOrientationService>().Portrait = true;
                    await Task.Delay(400); //TWEAK DON'T REMOVE
                }

                DependencyService.Get<IScreenOrientationService>().Landscape = true;
            }

            await RENNONORNav.PushAsync(view, true);

            // On Android the landscape request comes after the push instead of before it.
            if (Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.Android)
            {
                DependencyService.Get<IScreenOrientationService>().Landscape = true;
            }
        }

        public async Task<TVM> SetNewNavigationPageAsync<TVM>() where TVM : MobileBaseViewModel
        {
            try
            {
                // The cache is emptied first, so CreateInstance finds no entry and the new root is
                // always a fresh page instance.
                ReleaseAllPagesOnMemory();

                var page = await CreatePageAndBindAndFill(typeof(TVM));
                // A new NavigationPage makes this page the root and replaces the previous stack
                // along with the old MainPage.
                XamarinApplication.Current.MainPage = new NavigationPage(page);
                return page.BindingContext as TVM;
            }
            catch (InvalidNavigationException invalidNavigationException)
            {
                Logger.E("SetNewNavigationPageAsync() caught exception: " + invalidNavigationException.Message);
                // Every failure falls back to the landing screen. The result is cast with 'as', so
                // the caller gets null unless TVM is LandingViewModel. If the landing page itself
                // fails, the exception is rethrown.
                if (typeof(TVM) == typeof(ViewModel.LandingViewModel.LandingViewModel)) throw;
                return await SetNewNavigationPageAsync<ViewModel.LandingViewModel.LandingViewModel>() as TVM;
            }
            catch(NullReferenceException n)
            {
                Logger.Error("SetNewNavigationPageAsync() caught exception " + n.Message);
                if (typeof(TVM) == typeof(ViewModel.LandingViewModel.LandingViewModel)) throw;
                return await SetNewNavigationPageAsync<ViewModel.LandingViewModel.LandingViewModel>() as TVM;
            }
            catch (Exception ex)
            {
                Logger.Error("SetNewNavigationPageAsync() caught exception " + ex.Message);
                if (typeof(TVM) == typeof(ViewModel.LandingViewModel.LandingViewModel)) throw;
                return await SetNewNavigationPageAsync<ViewModel.LandingViewModel.LandingViewModel>() as TVM;
            }
        }

        /// <summary>
        /// Only InvalidNavigationException and NullReferenceException fall back to the landing
        /// screen here; any other exception reaches the caller. The fallback result is cast with
        /// 'as', so it is null unless TVM is LandingViewModel.
        /// </summary>
        public async Task<TVM> SetNewNavigationPageAsync<TVM, TParameter>(TParameter parameter) where TVM : MobileBaseViewModel<TParameter>
        {
            try
            {
                ReleaseAllPagesOnMemory();

                var page = await CreatePageAndBindAndFill(typeof(TVM), parameter);
                XamarinApplication.Current.MainPage = new NavigationPage(page);
                return page.BindingContext as TVM;
            }
            catch (InvalidNavigationException invalidNavigationException)
            {
                Logger.E("SetNewNavigationPageAsync(): caught exception " + invalidNavigationException.Message);
                return await SetNewNavigationPageAsync<ViewModel.LandingViewModel.LandingViewModel>() as TVM;
            }
            catch (NullReferenceException n)
            {
                Logger.Error("SetNewNavigationPageAsync(): caught exception " + n.Message);
                return await SetNewNavigationPageAsync<ViewModel.LandingViewModel.LandingViewModel>() as TVM;
            }
        }

        public async Task<TVM> SetNewMainPageAsync<TVM, TParameter>(TParameter parameter) where TVM : MobileBaseViewModel<TParameter>
        {
            // The page is set as MainPage without a NavigationPage wrapper. RENNONORNav push and
            // pop calls then depend on what that page offers.
            var page = await CreatePageAndBindAndFill(typeof(TVM), parameter);
            XamarinApplication.Current.MainPage = page;

            return page.BindingContext as TVM;
        }

        #endregion

        #region Initialize
        /// <summary>
        /// Shows the alert on whatever page is MainPage at the moment of the call.
        /// </summary>
        public async Task DisplayAlertAsync(String title, String text, String ok)
        {
            await XamarinApplication.Current.MainPage.DisplayAlert(title, text, ok);
        }

        /// <summary>
        /// Returns true when the user picks the ok button and false for cancel.
        /// </summary>
        public async Task<bool> DisplayAlertAsync(String title, String text, String ok, String cancel)
        {
            return await XamarinApplication.Current.MainPage.DisplayAlert(title, text, ok, cancel);
        }

        /// <summary>
        /// Pushing a popup instance that is already on the popup stack does nothing.
        /// </summary>
        public async Task PushAlertDialogAsync(PopupPage popUp)
        {
            if(PopupNavigation.Instance.PopupStack.Contains(popUp)){
                // NO DIALOG POP AGAIN
                return;
            }

            await PopupNavigation.Instance.PushAsync(popUp);
        }

        public async Task PushAlertDialogAsync<TVM>(TVM viewModel) where TVM : MobileBaseViewModel
        {
            // The mapped view type must derive from PopupPage; otherwise the 'as' cast gives null
            // and setting BindingContext throws NullReferenceException. The caller's view model is
            // bound as given, with no locator lookup and no Start call, and the screen event is
            // sent before the stack check.
            var viewType = GetViewTypeForViewModel(typeof(TVM));
            var customAlertDialog = Activator.CreateInstance(viewType) as PopupPage;
            customAlertDialog.BindingContext = viewModel;

            SendAnalyticsLogging(viewModel.GetType().Name, "");

            if (PopupNavigation.Instance.PopupStack.Contains(customAlertDialog))
            {
                // NO DIALOG POP AGAIN
                return;
            }

            await PopupNavigation.Instance.PushAsync(customAlertDialog);
        }

        public async Task PushAlertDialogAsync<TVM, TParameter>(TParameter parameter) where TVM : MobileBaseViewModel<TParameter>
        {
            var viewType = GetViewTypeForViewModel(typeof(TVM));
            var popUp = Activator.CreateInstance(viewType) as PopupPage;
            // Here the view model comes from the locator and Start(parameter) is awaited before
            // binding, as for pages, but no analytics event is sent.
            var rawViewModel = RENNONORLocator.Instance.Resolve(typeof(TVM));
            var viewModel = rawViewModel as MobileBaseViewModel<TParameter>;
            await viewModel.Start(parameter);
            popUp.BindingContext = viewModel;

            _latestViewModel = rawViewModel.GetType().Name;

            if (PopupNavigation.Instance.PopupStack.Contains(popUp))
            {
                // NO DIALOG POP AGAIN
                return;
            }

            await PopupNavigation.Instance.PushAsync(popUp);
        }


        public async Task PopAlertDialogAsync()
        {
            // Blocks the calling thread for 200 ms before popping. With an empty popup stack
            // nothing is popped.
            Thread.Sleep(200);

            if (PopupNavigation.Instance.PopupStack.Any())
            {
                await PopupNavigation.Instance.PopAsync();
            }
        }
        #endregion

        #region Go Back

        public async Task GoBackFromLandscape()
        {
            if (CanGoBack)
            {
                // On iOS, when the device reports portrait, landscape is requested and given time
                // first, so the portrait requests below start from landscape.
                if(DependencyService.Get<IScreenOrientationService>().Portrait && Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.iOS)
                {
                    DependencyService.Get<IScreenOrientationService>().Landscape = true;
                    await Task.Delay(400); //TWEAK DON'T REMOVE
                }

                //TWEAK DON'T REMOVE
                for (int i = 0; i < 10; i++)
                {
                    DependencyService.Get<IScreenOrientationService>().Portrait = true;
                }

                Logger.I($"Portrait mode is set : {DependencyService.Get<IScreenOrientationService>().Portrait}");

                // The pop comes last, after all the orientation requests.
                await RENNONORNav.PopAsync(true);
            }
        }
        #endregion


        #region Private functions
        private async Task<Page> CreatePageAndBindAndFill(Type viewModelType, bool forceNewPage = false)
        {
            // Throws ArgumentException for a view-model type with no mapped view, before any page
            // or view model is created.
            var viewType = GetViewTypeForViewModel(viewModelType);
            // May return a cached page; its previous BindingContext is replaced below.
            var view = CreateInstance(viewType, forceNewPage) as Page;
            var rawViewModel = RENNONORLocator.Instance.Resolve(viewModelType);
            var viewModel = rawViewModel as MobileBaseViewModel;
            // Start is awaited before the page gets its BindingContext, so bindings only see the
            // view model after Start has finished. If the resolved object is not a
            // MobileBaseViewModel, the cast gives null and this call throws
            // NullReferenceException.
            await viewModel.Start();

            view.BindingContext = viewModel;

            _latestViewModel = rawViewModel.GetType().Name;

            SendAnalyticsLogging(_latestViewModel, "");

            return view;
        }

        private async Task<Page> CreatePageAndBindAndFill<TParameter>(Type viewModelType,
                                                                      TParameter parameter,
                                                                      bool forceNewPage = false)
        {
            var viewType = GetViewTypeForViewModel(viewModelType);
            var view = CreateInstance(viewType, forceNewPage) as Page;
            var rawViewModel = RENNONORLocator.Instance.Resolve(viewModelType);
            var viewModel = rawViewModel as MobileBaseViewModel;
            // A null parameter throws NullReferenceException here, and the
            // SetNewNavigationPageAsync overloads turn that into a fallback to the landing screen.
            // The type name is also passed to the analytics event.
            var parameterType = parameter.GetType().Name;
            
            // If the view model is not a MobileBaseViewModel<TParameter> for this exact
            // TParameter, the cast yields null and the call throws NullReferenceException.
            await (viewModel as MobileBaseViewModel<TParameter>).Start(parameter);

            view.BindingContext = viewModel;

            _latestViewModel = rawViewModel.GetType().Name;

            SendAnalyticsLogging(_latestViewModel, parameterType);

            return view;
        }
      
        private Type GetViewTypeForViewModel(Type viewModelType)
        {
            Type viewType;
            // An unmapped type throws ArgumentException. NavigateToAsync<TVM> logs it, and
            // SetNewNavigationPageAsync<TVM> turns it into a landing fallback.
            if (!Map.TryGetValue(viewModelType, out viewType))
            {
                throw new ArgumentException($"tt", viewModelType.FullName + ".");
            }

            return viewType;
        }

        private void SendAnalyticsLogging(string rawViewModelName, string parameterType = "")
        {
            // The platform IConstants service turns the class name and parameter type name into a
            // readable screen name, which is sent as an Info event.
            var viewModelName = DependencyService.Get<IConstants>().GetHumanReadableClassName(rawViewModelName, parameterType);
            AnalyticsLogging.SendLog(AnalyticsLogLevel.Info, "User Navigation", "Screen", viewModelName);
        }


        private object CreateInstance(Type viewType, bool forceNewPage = false)
        {
            // With forceNewPage set, or while the cached page is still on a stack (it has a parent
            // and cannot be pushed again), the old entry is dropped before a new page is added.
            // Without the removal, Pages.Add would throw on the duplicate key.
            if (Pages.ContainsKey(viewType))
            {
                if (forceNewPage || ((Page)Pages[viewType]).Parent != null)
                {
                    Pages.Remove(viewType);
                }
                else if (Pages.TryGetValue(viewType, out var pageFromViewType))
                {
                    // Example: the first navigation to HomeViewModel creates a HomeScreen and
                    // stores it. Once that stored page has no Parent, the next navigation returns
                    // the same instance rather than a new one.
                    return pageFromViewType;
                }
            }

            var page = Activator.CreateInstance(viewType);
            // Activator.CreateInstance needs a public parameterless constructor on the view type.
            Pages.Add(viewType, page);

            return page;
        }

        private void ReleaseAllPagesOnMemory()
        {
            try
            {
                // Only the cache's references are dropped; pages still held by the current
                // MainPage or elsewhere stay alive. GC.Collect(0) collects generation 0 only, and
                // the memory figures before and after are logged.
                _pages = null;
                _pages = new Dictionary<Type, object>();
                Logger.Info($"Memory before GC Collect: {GC.GetTotalMemory(false)}");
                GC.Collect(0);
                Logger.Info($"Memory after GC Collect: {GC.GetTotalMemory(false)}");

            }
            catch (Exception e)
            {
                // A failure is logged and not rethrown, so the caller goes on to build the new
                // root page.
                Logger.E(e.Message);
            }

        }

        /// <summary>
        /// Uses the same platform order as NavigateLandscapeModeToAsync, but without the portrait
        /// step on iOS.
        /// </summary>
        private async Task SetLandscapeMode(Page view)
        {
            if (Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.iOS)
            {
                DependencyService.Get<IScreenOrientationService>().Landscape = true;
            }

            await RENNONORNav.PushAsync(view, true);

            if (Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.Android)
            {
                DependencyService.Get<IScreenOrientationService>().Landscape = true;
            }
        }
        #endregion

    }
}
