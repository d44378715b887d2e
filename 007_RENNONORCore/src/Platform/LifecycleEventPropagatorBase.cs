using System;

namespace RENNONOR.Core.Platform
{
    /// <summary>
    /// What every host's propagator does (the Android and Windows hosts subclass it and add
    /// nothing): keeps the visibility the host last reported and hands each launch, visibility
    /// change and termination to whoever the shared code set on the actions.
    /// </summary>
    public abstract class LifecycleEventPropagatorBase : ILifecycleEventPropagator
    {
        public VISIBILITY Visibility { get; set; }

        public Action<VISIBILITY> VisibilityChanged { get; set; }

        public Action Launched { get; set; }

        public Action WillTerminate { get; set; }

        public virtual void OnVisibilityChanged(VISIBILITY visibility)
        {
            Logger.I($"{visibility}");
            Visibility = visibility;
            VisibilityChanged?.Invoke(visibility);
        }

        public virtual void OnLaunched()
        {
            Logger.I();
            Launched?.Invoke();
        }

        public virtual void OnWillTerminate()
        {
            Logger.I();
            WillTerminate?.Invoke();
        }
    }
}
