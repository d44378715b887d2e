/*
 * Fetches firmware release notes for a numeric product ID asynchronously, either as a list or as
 * one caller-typed result.
 */
using System.Threading.Tasks;
using System.Collections.Generic;

namespace RENNONOR.Network.Client
{
    public interface IFWReleaseNoteService
    {
        Task<IEnumerable<TResult>> GetFirmwaresReleaseNoteAsync<TResult>(int productID);

        Task<TResult> GetFirmwareReleaseNoteAsync<TResult>(int productID);
    }
}
