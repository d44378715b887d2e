using RENNONOR.Core.Platform;

namespace RENNONOR.App.Evvezo.Android.Platform
{
	/// <summary>
	/// Adds nothing; all behaviour comes from LifecycleEventPropagatorBase. MainActivity reports
	/// the launch, each resume and pause, and the end of the activity to it.
	/// </summary>
	public class LifecycleEventPropagator : LifecycleEventPropagatorBase
	{
	}
}
