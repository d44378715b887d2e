namespace RENNONOR.Presentation.Mobile.Services.StoreReview
{
    public interface IStoreReviewManager
    {
        /// <summary>
        /// Asks the app store for its in-app review dialog.
        /// </summary>
        void ShowInAppReviewDialog(bool testMode = false);
    }
}
