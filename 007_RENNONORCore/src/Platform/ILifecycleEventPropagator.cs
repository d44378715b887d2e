/*
 * Holds the visibility and the Launched, WillTerminate and VisibilityChanged actions, with an On
 * method matching each one.
 */
using System;

namespace RENNONOR.Core.Platform
{
    public interface ILifecycleEventPropagator
    {
        VISIBILITY Visibility { get; set; }
        Action<VISIBILITY> VisibilityChanged { get; set; }

        Action Launched { get; set; }
        Action WillTerminate { get; set; }

        void OnVisibilityChanged(VISIBILITY visibility);
        void OnLaunched();
        void OnWillTerminate();
    }
}
