/*
 * Registers the WPF LifecycleEventPropagator with DependencyService, adding nothing to its base.
 */
using RENNONOR.Core.Platform;

[assembly: Xamarin.Forms.Dependency(typeof(RENNONOR.App.WPF.Platform.LifecycleEventPropagator))]

namespace RENNONOR.App.WPF.Platform
{
   public class LifecycleEventPropagator : LifecycleEventPropagatorBase
   {
   }
}
