/*
 * Fetches firmware data by integer product ID, either as a list or as one result.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RENNONOR.Core.Network.Client
{
	public interface IFirmwareService
	{
		Task<IEnumerable<TResult>> GetFirmwaresAsync<TResult>(int productID);

		Task<TResult> GetFirmwareAsync<TResult>(int productID);
	}
}
