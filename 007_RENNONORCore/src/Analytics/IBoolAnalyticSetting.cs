/*
 * Bool-named setting whose AnalyticValue is still typed object, so callers must cast it.
 */
namespace RENNONOR.Core.Analytics
{
	public interface IBoolAnalyticSetting : IAnalyticSetting
	{
		object AnalyticValue { get; }
	}
}
