using System.Collections.Generic;
using System.Threading.Tasks;

namespace RENNONOR.Core.Network.Client
{
	/// <summary>
	/// Queries app version records for a platform.
	/// </summary>
	public interface IAppVersionService
	{
		/// <summary>
		/// Returns every version record for the platform.
		/// </summary>
		Task<IEnumerable<TResult>> GetAppVersionsAsync<TResult>(string platform);
	
		/// <summary>
		/// Returns a single version record for the platform.
		/// </summary>
		Task<TResult> GetAppVersionAsync<TResult>(string platform);

        /// <summary>
        /// This is for checking software version priority.
        /// </summary>
        /// <returns>The app software version priority async.</returns>
        /// <param name="platforms">Platforms.</param>
        /// <typeparam name="TResult">The 1st type parameter.</typeparam>
        Task<TResult> GetAppSoftwareVersionAsync<TResult>(string platforms);
	}
}
