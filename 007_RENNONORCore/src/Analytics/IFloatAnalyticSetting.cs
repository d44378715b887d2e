/*
 * Float-named setting exposing its AnalyticValue as object, so readers must cast it.
 */
namespace RENNONOR.Core.Analytics
{
	public interface IFloatAnalyticSetting : IAnalyticSetting
	{
		object AnalyticValue { get; }
	}
}
