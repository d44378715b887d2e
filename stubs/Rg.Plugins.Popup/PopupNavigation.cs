// Stand-in for Rg.Plugins.Popup's navigation (the package is not served here): PopupNavigation.Instance
// keeps the stack of open popups over the app's pages. What the package's platform part does with a popup
// (a renderer added over the window) is done here as a screenless host shows a page: the popup gets the
// main page as parent, is laid out on the screen, marked platform-enabled and sent Appearing; on pop it is
// sent Disappearing and detached. Pushed and Popped let a host report what is shown.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Events;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Events
{
    public class PopupNavigationEventArgs : EventArgs
    {
        public PopupNavigationEventArgs(PopupPage page, bool isAnimated)
        {
            Page = page;
            IsAnimated = isAnimated;
        }

        public PopupPage Page { get; }
        public bool IsAnimated { get; }
    }
}

namespace Rg.Plugins.Popup.Contracts
{
    public interface IPopupNavigation
    {
        event EventHandler<PopupNavigationEventArgs> Pushed;
        event EventHandler<PopupNavigationEventArgs> Popped;

        // The open popups, the top one last.
        IReadOnlyList<PopupPage> PopupStack { get; }

        Task PushAsync(PopupPage page, bool animate = true);
        Task PopAsync(bool animate = true);
        Task PopAllAsync(bool animate = true);
    }
}

namespace Rg.Plugins.Popup.Services
{
    public static class PopupNavigation
    {
        public static IPopupNavigation Instance { get; } = new PopupNavigationImpl();
    }

    internal sealed class PopupNavigationImpl : IPopupNavigation
    {
        readonly object _lock = new object();
        readonly List<PopupPage> _stack = new List<PopupPage>();

        public event EventHandler<PopupNavigationEventArgs> Pushed;
        public event EventHandler<PopupNavigationEventArgs> Popped;

        public IReadOnlyList<PopupPage> PopupStack
        {
            get { lock (_lock) return _stack.ToArray(); }
        }

        public Task PushAsync(PopupPage page, bool animate = true)
        {
            if (page == null)
                throw new ArgumentNullException(nameof(page));
            lock (_lock)
            {
                if (_stack.Contains(page))
                    throw new InvalidOperationException("The page has been pushed already. Pop or remove the page before to push it again");
                _stack.Add(page);
            }
            return OnMainThread(() =>
            {
                Show(page);
                Pushed?.Invoke(this, new PopupNavigationEventArgs(page, animate));
            });
        }

        public Task PopAsync(bool animate = true)
        {
            PopupPage page;
            lock (_lock)
            {
                if (_stack.Count == 0)
                    throw new IndexOutOfRangeException("No Page in PopupStack");
                page = _stack[_stack.Count - 1];
                _stack.RemoveAt(_stack.Count - 1);
            }
            return OnMainThread(() => Hide(page, animate));
        }

        public Task PopAllAsync(bool animate = true)
        {
            PopupPage[] pages;
            lock (_lock)
            {
                if (_stack.Count == 0)
                    throw new IndexOutOfRangeException("No Page in PopupStack");
                pages = _stack.ToArray();
                _stack.Clear();
            }
            return OnMainThread(() =>
            {
                foreach (var page in pages.Reverse())
                    Hide(page, animate);
            });
        }

        void Hide(PopupPage page, bool animate)
        {
            ((IPageController)page).SendDisappearing();
            page.DescendantAdded -= OnDescendantAdded;
            page.Parent = null;
            Popped?.Invoke(this, new PopupNavigationEventArgs(page, animate));
        }

        static Task OnMainThread(Action action)
        {
            if (!Device.IsInvokeRequired)
            {
                action();
                return Task.CompletedTask;
            }
            return Device.InvokeOnMainThreadAsync(action);
        }

        void Show(PopupPage page)
        {
            if (page.Parent == null)
                page.Parent = (Element)Application.Current?.MainPage ?? Application.Current;
            page.DescendantAdded += OnDescendantAdded;
            Render(page);
            if (Device.Info != null)
                page.Layout(new Rectangle(Point.Zero, Device.Info.ScaledScreenSize));
            ((IPageController)page).SendAppearing();
        }

        void OnDescendantAdded(object sender, ElementEventArgs e) => Render(e.Element);

        // What creating a renderer does to an element and its children.
        static void Render(Element element)
        {
            if (element is VisualElement visual)
                ((IVisualElementController)visual).IsPlatformEnabled = true;
            foreach (var child in ((IElementController)element).LogicalChildren.ToList())
                Render(child);
        }
    }
}
