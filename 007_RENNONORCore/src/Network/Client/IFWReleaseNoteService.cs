/*
 * Fetches firmware release notes by integer product ID, either as a list or as one result.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RENNONOR.Core.Network.Client
{
	public interface IFWReleaseNoteService
	{
		Task<IEnumerable<TResult>> GetFirmwaresReleaseNoteAsync<TResult>(int productID);

		Task<TResult> GetFirmwareReleaseNoteAsync<TResult>(int productID);
	}
}
