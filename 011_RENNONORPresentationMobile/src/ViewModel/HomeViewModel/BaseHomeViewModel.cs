/*
 * Holds a home screen's carousel pages and tracks the current screen position, marking the page at
 * that position as selected and raising change notifications for bindings.
 */
using System.Collections.ObjectModel;
using RENNONOR.Presentation.Mobile.ViewModel.CarouselViewModel;
using Xamarin.Forms.Internals;

namespace RENNONOR.Presentation.Mobile.ViewModel.HomeViewModel
{
    public class BaseHomeViewModel : MobileProductViewModel
    {
        public BaseHomeViewModel()
        {
            
        }
        private ObservableCollection<CarouselPageMobileViewModel> pages;
        public ObservableCollection<CarouselPageMobileViewModel> Pages
        {
            get => pages;
            set
            {
                pages = value;
                OnPropertyChanged(nameof(Pages));
            }
        }
        private int _screenPosition;
        public int ScreenPosition
        {
            get => _screenPosition;
            set
            {
                _screenPosition = value;
                OnPropertyChanged(nameof(ScreenPosition));
                // Every page is cleared before the page at the new index is flagged. Pages must
                // already be set, and the value must be a valid index. For example, position 2
                // with three pages selects the third.
                Pages.ForEach(p => p.IsSelected = false);
                Pages[value].IsSelected = true;
            }
        }
    }
}
