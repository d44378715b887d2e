/*
 * Uses the base lifecycle event propagation unchanged, adding no members.
 */
using RENNONOR.Core.Platform;

namespace RENNONOR.App.TB.Android.Platform
{
	public class LifecycleEventPropagator : LifecycleEventPropagatorBase
	{
    }
}
