/*
 * Extends the core INavigationService with view-model-first methods: each call names a
 * DesktopBaseViewModel type, optionally with a typed parameter, and either replaces the navigation
 * page or main page or navigates to it. The Set methods return the created view model, and
 * GetTopViewModel gives the one on top.
 */
using System.Threading.Tasks;

using RENNONOR.Presentation.Desktop.ViewModel;
using RENNONOR.Core.Services.Navigation;

namespace RENNONOR.Presentation.Desktop.Mobile.Services.Navigation
{
    public interface ICSNavigationService : INavigationService
    {
        Task<TVM> SetNewNavigationPageAsync<TVM>() where TVM : DesktopBaseViewModel;
        Task<TVM> SetNewNavigationPageAsync<TVM, TParameter>(TParameter parameter) where TVM : DesktopBaseViewModel<TParameter>;

        Task<TVM> SetNewMainPageAsync<TVM, TParameter>(TParameter parameter) where TVM : DesktopBaseViewModel<TParameter>;

        Task NavigateToAsync<TVM>() where TVM : DesktopBaseViewModel;
        Task NavigateToAsync<TVM, TParameter>(TParameter parameter) where TVM : DesktopBaseViewModel;

        DesktopBaseViewModel GetTopViewModel();
    }
}
