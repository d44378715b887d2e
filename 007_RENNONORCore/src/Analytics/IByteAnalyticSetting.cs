/*
 * Byte-named setting exposing its AnalyticValue as object, so callers must cast it.
 */
namespace RENNONOR.Core.Analytics
{
	public interface IByteAnalyticSetting : IAnalyticSetting
	{
		object AnalyticValue { get; }
	}
}
