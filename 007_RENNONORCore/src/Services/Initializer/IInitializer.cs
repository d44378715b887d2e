/*
 * Exposes the locator and the steps that register mappings and services.
 */
using RENNONOR.Core.Locator;

namespace RENNONOR.Core.Services.Initializer
{
    public interface IInitializer
    {
        ILocator Locator { get; }
        void RegisterMappings();
        void RegisterServices();
    }
}
