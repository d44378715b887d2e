/*
 * Navigation contract with asynchronous root and back moves, a type-to-type map, registration of
 * view-model and view pairs, a last-screen check and an analytics logger.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RENNONOR.Core.Analytics;

namespace RENNONOR.Core.Services.Navigation
{
    public interface INavigationService
    {
        IAnalyticsLogger AnalyticsLogging { get; }
        IDictionary<Type, Type> Map { get; }
        bool IsTheLastScreen { get; }
        Task GoRoot();
        Task GoBack();
        void RegisterViewMapping(Type viewModel, Type view);
    }
}
