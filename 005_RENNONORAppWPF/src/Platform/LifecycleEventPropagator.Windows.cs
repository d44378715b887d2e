using RENNONOR.Core.Platform;

namespace RENNONOR.App.WPF.Platform
{
   /// <summary>
   /// Adds nothing; Windows uses the base class behaviour as it is.
   /// </summary>
   public class LifecycleEventPropagator : LifecycleEventPropagatorBase
   {
   }
}
