// Stand-in for the platform's renderers (Xamarin.Forms.Platform.Android/WPF), for a host with no screen:
// the page the app shows is laid out on the stand-in screen and every element on it is "platform enabled"
// (as a renderer marks it; pages hold back their alerts until then), and pages appear and disappear as the
// renderers make them: the main page when it is set, the pages a NavigationPage pushes and pops (each one
// shown is reported through FormsHost.PageShown).
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace RENNONOR.Host.Platform
{
    sealed class HeadlessPlatform
    {
        readonly HashSet<NavigationPage> _navigationPages = new HashSet<NavigationPage>();
        Page _page;

        public Page Page => _page;

        public void SetPage(Page page)
        {
            if (page == _page)
                return;
            if (_page != null)
            {
                _page.DescendantAdded -= OnDescendantAdded;
                foreach (var navigationPage in _navigationPages)
                {
                    navigationPage.Pushed -= OnPushed;
                    navigationPage.Popped -= OnPopped;
                    navigationPage.PoppedToRoot -= OnPoppedToRoot;
                }
                _navigationPages.Clear();
                ((IPageController)_page).SendDisappearing();
            }
            _page = page;
            if (page == null)
                return;
            page.DescendantAdded += OnDescendantAdded;
            Render(page);
            Show(page);
        }

        void OnDescendantAdded(object sender, ElementEventArgs e) => Render(e.Element);

        // What creating a renderer does to an element and its children.
        void Render(Element element)
        {
            if (element is VisualElement visual)
                ((IVisualElementController)visual).IsPlatformEnabled = true;
            if (element is NavigationPage navigationPage && _navigationPages.Add(navigationPage))
            {
                navigationPage.Pushed += OnPushed;
                navigationPage.Popped += OnPopped;
                navigationPage.PoppedToRoot += OnPoppedToRoot;
            }
            foreach (var child in ((IElementController)element).LogicalChildren.ToList())
                Render(child);
        }

        static void Show(Page page)
        {
            page.Layout(new Rectangle(Point.Zero, Device.Info.ScaledScreenSize));
            ((IPageController)page).SendAppearing();
            FormsHost.RaisePageShown(page);
        }

        static void OnPushed(object sender, NavigationEventArgs e)
        {
            var stack = ((NavigationPage)sender).Navigation.NavigationStack;
            if (stack.Count > 1)
                ((IPageController)stack[stack.Count - 2]).SendDisappearing();
            Show(e.Page);
        }

        static void OnPopped(object sender, NavigationEventArgs e)
        {
            ((IPageController)e.Page).SendDisappearing();
            Show(((NavigationPage)sender).CurrentPage);
        }

        static void OnPoppedToRoot(object sender, NavigationEventArgs e)
        {
            var popped = ((PoppedToRootEventArgs)e).PoppedPages.LastOrDefault();
            if (popped != null)
                ((IPageController)popped).SendDisappearing();
            Show(e.Page);
        }
    }
}
