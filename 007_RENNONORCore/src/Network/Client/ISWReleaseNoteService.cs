using System.Threading.Tasks;

namespace RENNONOR.Core.Network.Client
{
	public interface ISWReleaseNoteService
	{
		/// <summary>
		/// Gets the software release note async.
		/// </summary>
		/// <returns>The SW release note async.</returns>
		/// <param name="platform">Platform.</param>
		/// <typeparam name="TResult">The 1st type parameter.</typeparam>
		Task<TResult> GetSWReleaseNoteAsync<TResult>(string platform);
	}
}
