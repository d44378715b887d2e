namespace RENNONOR.Core.Analytics
{
	public interface IAnalyticSetting
	{
		/// <summary>
		/// Text form of the setting's value as it appears in an analytics event.
		/// </summary>
		string AnalyticLogValue { get; }

		// Using this property to avoid checking logs that cannot be broadcast for analytics.
		bool BroadcastAnalyticValue { get; }
	}
}
