using Xamarin.Forms;

namespace RENNONOR.Presentation.Mobile.ViewModel.CarouselViewModel
{
    /// <summary>
    /// One page of a home screen carousel: the view it shows, and whether it is the page in front
    /// (its indicator dot is then drawn as selected).
    /// </summary>
    public class CarouselPageMobileViewModel : BindableObject
    {
        private ContentView _pageContent;
        public ContentView PageContent
        {
            get => _pageContent;
            set
            {
                _pageContent = value;
                OnPropertyChanged(nameof(PageContent));
            }
        }

        private bool _isSelected;
        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                _isSelected = value;
                OnPropertyChanged(nameof(IsSelected));
            }
        }
    }
}
