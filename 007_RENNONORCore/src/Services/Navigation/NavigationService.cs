/*
 * A base navigation service. It exposes the current main page's navigation stack, keeps a map from
 * view-model types to view types, and resolves an analytics logger when constructed. GoRoot,
 * GoBack and IsTheLastScreen throw NotImplementedException unless a subclass overrides them.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using RENNONOR.Core.Analytics;
using RENNONOR.Core.Locator;
using System.Collections.Generic;

namespace RENNONOR.Core.Services.Navigation
{
    public class NavigationService : INavigationService
    {
        public INavigation RENNONORNav
        {
            // Read from Application.Current.MainPage on each access, so it follows a replaced main
            // page. It needs MainPage to be set.
            get { return Application.Current.MainPage.Navigation; }
        }

        public IAnalyticsLogger AnalyticsLogging { get; private set; }

        private IDictionary<Type, Type> _map = new Dictionary<Type, Type>();

        public IDictionary<Type, Type> Map
        {
            get { return _map; }
        }

        public virtual bool IsTheLastScreen
        {
            get { throw new NotImplementedException("Must be implemented on Platform"); }
        }
        

        public NavigationService()
        {
            // Construction needs IAnalyticsLogger to be resolvable from the locator.
            AnalyticsLogging = RENNONORLocator.Instance.Resolve<IAnalyticsLogger>();
        }

        public void RegisterViewMapping(Type viewModel, Type view)
        {
            // The first mapping wins: registering the same view model again with another view is
            // silently ignored.
            if (!Map.ContainsKey(viewModel))
            {
                Map.Add(viewModel, view);
            }
        }

        public virtual Task GoRoot()
        {
            throw new NotImplementedException("Must be implemented on Platform.");
        }

        public virtual Task GoBack()
        {
            throw new NotImplementedException("Must be implemented on Platform.");

        }
    }
}
