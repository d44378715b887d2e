using System;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using RENNONOR.Core.Services.Navigation;
using RENNONOR.Presentation.Mobile.ViewModel;

namespace RENNONOR.Presentation.Mobile.Services.Navigation
{
    /// <summary>
    /// Page navigation of the mobile apps: view models are mapped to pages with RegisterViewMapping,
    /// and popups go over the current page.
    /// </summary>
    public interface IMobileNavigationService : INavigationService
    {
        /// <summary>
        /// Class name of the view model of the page on top of the navigation stack.
        /// </summary>
        string LatestViewModel { get; }

        Task NavigateToAsync<TVM>() where TVM : MobileBaseViewModel;

        Task NavigateToAsync<TVM, TParameter>(TParameter parameter, bool forceNewPage = false) where TVM : MobileBaseViewModel;

        Task NavigateLandscapeModeToAsync<TVM, TParameter>(TParameter parameter, bool forceNewPage = false) where TVM : MobileBaseViewModel;

        /// <summary>
        /// Replaces the navigation stack with the page of TVM.
        /// </summary>
        Task<TVM> SetNewNavigationPageAsync<TVM>() where TVM : MobileBaseViewModel;

        Task<TVM> SetNewNavigationPageAsync<TVM, TParameter>(TParameter parameter) where TVM : MobileBaseViewModel<TParameter>;

        Task<TVM> SetNewMainPageAsync<TVM, TParameter>(TParameter parameter) where TVM : MobileBaseViewModel<TParameter>;

        Task GoBackFromLandscape();

        Task DisplayAlertAsync(String title, String text, String ok);

        Task<bool> DisplayAlertAsync(String title, String text, String ok, String cancel);

        Task PushAlertDialogAsync(PopupPage popUp);

        Task PushAlertDialogAsync<TVM>(TVM viewModel) where TVM : MobileBaseViewModel;

        Task PushAlertDialogAsync<TVM, TParameter>(TParameter parameter) where TVM : MobileBaseViewModel<TParameter>;

        Task PopAlertDialogAsync();
    }
}
