using System;

namespace RENNONOR.Locator
{
    public interface ILocator
    {
        /// <summary>
        /// Resolves a registered service. RENNONORAnalyticsLogging gets IAppCenterLogging this way.
        /// </summary>
        T Resolve<T>();

        object Resolve(Type type);

        void Register<TInterface, TImplementation>() where TImplementation : TInterface;

        void Register<T>() where T : class;

        void Build();
    }
}
