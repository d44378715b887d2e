/*
 * Two load steps; CONNECTING is 0 and so is the default.
 */
namespace RENNONOR.Core.Products
{
	public enum PRODUCT_LOAD_STEP : int
	{
		CONNECTING = 0,
		LOADING = 1
	}
}
