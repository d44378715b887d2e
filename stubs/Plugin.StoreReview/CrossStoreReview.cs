// Stand-in for the unserved Plugin.StoreReview package (CrossStoreReview and the members RENNONOR calls).
// There is no app store here: the stand-in store keeps what the app asked of it (review prompts, review
// pages opened) and never reviews the app by itself, so the app always finds itself not yet reviewed.
// A test may put its own IStoreReview in Current.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Plugin.StoreReview.Abstractions
{
    public interface IStoreReview
    {
        // Asks the store to show its in-app review prompt (testMode: the store's test prompt).
        Task RequestReview(bool testMode);

        // Opens the store's review page of the app named appId.
        void OpenStoreReviewPage(string appId);
    }
}

namespace Plugin.StoreReview
{
    using Plugin.StoreReview.Abstractions;

    public static class CrossStoreReview
    {
        public static bool IsSupported => true;

        public static IStoreReview Current { get; set; } = new StandInStore();
    }

    public class StandInStore : IStoreReview
    {
        readonly object _lock = new object();
        readonly List<bool> _reviewRequests = new List<bool>();
        readonly List<string> _openedReviewPages = new List<string>();

        // The testMode of each review prompt asked for, in order.
        public IReadOnlyList<bool> ReviewRequests
        {
            get { lock (_lock) return _reviewRequests.ToArray(); }
        }

        public IReadOnlyList<string> OpenedReviewPages
        {
            get { lock (_lock) return _openedReviewPages.ToArray(); }
        }

        public Task RequestReview(bool testMode)
        {
            lock (_lock)
                _reviewRequests.Add(testMode);
            return Task.CompletedTask;
        }

        public void OpenStoreReviewPage(string appId)
        {
            lock (_lock)
                _openedReviewPages.Add(appId);
        }
    }
}
