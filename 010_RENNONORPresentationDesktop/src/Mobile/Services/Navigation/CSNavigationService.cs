/*
 * Drives screen navigation for the desktop app. The public navigation methods look up the page
 * type mapped to a view-model type, create that page, resolve the view model from the locator,
 * start it (with or without a parameter), bind it and log the screen to analytics. NavigateToAsync
 * pushes onto the current navigation stack. SetNewNavigationPageAsync replaces the whole main page
 * with a new NavigationPage, and SetNewMainPageAsync replaces it with the bare page. GoRoot and
 * GoBack act only when the navigation stack holds at least one page, and on Windows GoRoot
 * rebuilds the stack on the landing screen instead of popping.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using RENNONOR.Core;
using RENNONOR.Core.Analytics;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products;
using RENNONOR.Core.Services.Navigation;
using RENNONOR.Presentation.Desktop.View.Landing;
using RENNONOR.Presentation.Desktop.ViewModel;
using RENNONOR.Presentation.Desktop.ViewModel.LandingViewModel;
using RENNONOR.Presentation.Desktop.ViewModel.Utilities;

namespace RENNONOR.Presentation.Desktop.Mobile.Services.Navigation
{
    public class CSNavigationService : NavigationService, ICSNavigationService
    {
        /// <summary>
        /// Check that  as least there is 1 view
        /// </summary>
        private bool CanGoBack => RENNONORNav.NavigationStack != null &&
                                  RENNONORNav.NavigationStack.Count > 0;

        /// <summary>
        /// GoRoot / will go back to Landing page and clean all stack,
        /// </summary>
        public override async Task GoRoot()
        {
            if (CanGoBack)
            {
                if (GlobalState.Instance.PlatformInfo.Platform == NATIVE_PLATFORM.WINDOWS)
                {
                    Page firstPage = Application.Current.MainPage.Navigation.NavigationStack[0];

                    // A stack of exactly one LandingPage is already at root, so nothing is
                    // rebuilt. Any other stack, for example Landing plus one pushed page (count
                    // 2), is replaced by a new NavigationPage holding a freshly started Landing
                    // screen.
                    if (Application.Current.MainPage.Navigation.NavigationStack?.Count == 1 && firstPage.GetType() == typeof(LandingPage))
                    {
                        return;
                    }

                    await SetNewNavigationPageAsync<LandingViewModel>();
                }
                else
                {
                    // Other platforms pop back to the stack's first page without animation,
                    // keeping that page and its view model instead of creating new ones.
                    await RENNONORNav.PopToRootAsync(false);
                }
            }
        }

        public override async Task GoBack()
        {
            if (CanGoBack)
            {
                // Animated pop of the top page; with an empty or null stack the call does nothing.
                await RENNONORNav.PopAsync(true);
            }
        }

        public override bool IsTheLastScreen
        {
            get
            {
                // Worked cases: a null stack gives true, count 1 gives true, and count 2 gives
                // false.
                return RENNONORNav.NavigationStack == null || !(RENNONORNav.NavigationStack.Count > 1);
            }
        }

        public async Task NavigateToAsync<TVM>() where TVM : DesktopBaseViewModel
        {
            try
            {
                // This overload catches any exception and only logs its message, so a failed view
                // lookup or Start leaves the stack unchanged and the caller sees a completed task.
                Page page = await CreatePageAndBindAndFill(typeof(TVM));

                await RENNONORNav.PushAsync(page, true);
            }
            catch (Exception e)
            {
                Logger.E(e.Message ?? "");
            }
        }

        public async Task NavigateToAsync<TVM, TParameter>(TParameter parameter) where TVM : DesktopBaseViewModel
        {
            // There is no catch here, so errors from the view lookup, the cast to the
            // parameterized view model or Start reach the caller.
            Page page = await CreatePageAndBindAndFill<TParameter>(typeof(TVM), parameter);
            await RENNONORNav.PushAsync(page, true);
        }

        public async Task<TVM> SetNewNavigationPageAsync<TVM>() where TVM : DesktopBaseViewModel
        {
            try
            {
                Page page = await CreatePageAndBindAndFill(typeof(TVM));
                // Assigning MainPage drops the previous navigation stack as a whole, not just its
                // top page.
                Application.Current.MainPage = new NavigationPage(page);

                return page.BindingContext as TVM;
            }
            catch (InvalidNavigationException e) when (typeof(TVM) != typeof(LandingViewModel))
            {
                Logger.E("SetNewNavigationPageAsync() caught exception: " + e.Message);
                // Falls back to Landing; the "as TVM" gives null when TVM is not LandingViewModel.
                // If Landing itself fails the same way, the exception reaches the caller.
                return await SetNewNavigationPageAsync<LandingViewModel>() as TVM;
            }
            catch (NullReferenceException e) when (typeof(TVM) != typeof(LandingViewModel))
            {
                Logger.Error("SetNewNavigationPageAsync() caught exception " + e.Message);
                return await SetNewNavigationPageAsync<LandingViewModel>() as TVM;
            }

        }

        public async Task<TVM> SetNewNavigationPageAsync<TVM, TParameter>(TParameter parameter) where TVM : DesktopBaseViewModel<TParameter>
        {
            try
            {
                var page = await CreatePageAndBindAndFill(typeof(TVM), parameter);

                Application.Current.MainPage = new NavigationPage(page);

                return page.BindingContext as TVM;
            }
            catch (InvalidNavigationException e)
            {
                Logger.E("SetNewNavigationPageAsync(): caught exception " + e.Message);
                return await SetNewNavigationPageAsync<LandingViewModel>() as TVM;
            }
            catch (NullReferenceException e)
            {
                Logger.Error("SetNewNavigationPageAsync(): caught exception " + e.Message);
                return await SetNewNavigationPageAsync<LandingViewModel>() as TVM;
            }
        }

        public async Task<TVM> SetNewMainPageAsync<TVM, TParameter>(TParameter parameter) where TVM : DesktopBaseViewModel<TParameter>
        {

            // There is no exception handling here. The page becomes MainPage directly, without a
            // NavigationPage around it, replacing the previous main page and its stack.
            var page = await CreatePageAndBindAndFill(typeof(TVM), parameter);

            Application.Current.MainPage = page;

            return page.BindingContext as TVM;
        }

        public DesktopBaseViewModel GetTopViewModel()
        {
            // The top view model is the binding context of the last page on the navigation stack;
            // null while the app has no main page yet.
            var topPage = Application.Current?.MainPage?.Navigation.NavigationStack?.LastOrDefault();
            if (topPage != null)
            {
                // Null also when the top page's binding context is not a DesktopBaseViewModel.
                var vm = topPage.BindingContext as DesktopBaseViewModel;
                return vm;
            }

            return null;
        }

        private async Task NavigateToView(Type viewModelType)
        {
            // The page is built through CreatePageAndBind, which never calls Start on the view
            // model, unlike the two Fill variants.
            Page page = CreatePageAndBind(viewModelType);
            await RENNONORNav.PushAsync(page, true);
        }

        private Page CreatePageAndBind(Type viewModelType)
        {
            var viewType = Activator.CreateInstance(GetViewTypeForViewModel(viewModelType)) as Page;
            var rawViewModel = RENNONORLocator.Instance.Resolve(viewModelType);
            var viewModel = rawViewModel as DesktopBaseViewModel;

            viewType.BindingContext = viewModel;

            // The analytics name comes from the runtime type of the resolved object, which may be
            // a subtype of viewModelType.
            SendAnalyticsLogging(rawViewModel.GetType().Name);

            return viewType;
        }

        private async Task<Page> CreatePageAndBindAndFill(Type viewModelType)
        {
            var viewType = GetViewTypeForViewModel(viewModelType);
            var view = Activator.CreateInstance(viewType) as Page;
            var rawViewModel = RENNONORLocator.Instance.Resolve(viewModelType);
            var viewModel = rawViewModel as DesktopBaseViewModel;

            // Start is awaited before the view model becomes the BindingContext. If the resolved
            // object is not a DesktopBaseViewModel, viewModel is null and this call throws
            // NullReferenceException, which SetNewNavigationPageAsync catches.
            await viewModel.Start();

            view.BindingContext = viewModel;

            SendAnalyticsLogging(rawViewModel.GetType().Name);

            return view;
        }

        private async Task<Page> CreatePageAndBindAndFill<TParameter>(Type viewModelType, TParameter parameter)
        {
            var viewType = GetViewTypeForViewModel(viewModelType);
            var view = Activator.CreateInstance(viewType) as Page;
            var rawViewModel = RENNONORLocator.Instance.Resolve(viewModelType);
            var viewModel = rawViewModel as DesktopBaseViewModel;

            // The cast goes through object and throws InvalidCastException unless the resolved
            // view model is a DesktopBaseViewModel for exactly this TParameter. For example,
            // callers passing TParameter object need a DesktopBaseViewModel<object>.
            await ((DesktopBaseViewModel<TParameter>)(object)viewModel).Start(parameter);

            view.BindingContext = viewModel;
            var parameterType = string.Empty;

            // For a Tuple<Product, FW_RELEASE_PRIORITY>, analytics receives the product's concrete
            // type name rather than Tuple`2. Any other value gives its own runtime type name, and
            // a null parameter reaching this point makes GetType throw NullReferenceException.
            if (parameter is Tuple<Product, FW_RELEASE_PRIORITY> tupleParam)
            {
                parameterType = tupleParam.Item1.GetType().Name;
            } else
            {
                parameterType = parameter.GetType().Name;
            }
            SendAnalyticsLogging(rawViewModel.GetType().Name, parameterType);

            return view;
        }

        private Type GetViewTypeForViewModel(Type viewModelType)
        {
            // Map must hold an entry for every view-model type navigated to; a missing entry
            // throws ArgumentException before any page is created.
            if (!Map.TryGetValue(viewModelType, out Type viewType))
            {
                throw new ArgumentException("tt", viewModelType.FullName + ".");
            }

            return viewType;
        }

        private void SendAnalyticsLogging(string rawViewModelName, string parameterType = "")
        {
            // IConstants is resolved from DependencyService on every call, not cached.
            var constants = DependencyService.Get<IConstants>();

            string viewModelName = constants.GetHumanReadableClassName(rawViewModelName, parameterType);

            AnalyticsLogging.SendLog(AnalyticsLogLevel.Info, "User Navigation", "Screen", viewModelName);
        }
    }
}
