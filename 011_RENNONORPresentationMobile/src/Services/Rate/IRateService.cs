using RENNONOR.Presentation.Mobile.ViewModel;

namespace RENNONOR.Presentation.Mobile.Services.Rate
{
    /// <summary>
    /// When to ask the user to rate the app, from what the user did so far.
    /// </summary>
    public interface IRateService
    {
        /// <summary>
        /// Counts a custom EQ save and tells which rating prompt is due, if any.
        /// </summary>
        RATING_TYPE CheckTimesCustomEQSaves();

        bool SaveDateTimeUserSentImproveFeedback();

        bool SaveDateTimeUserRateApp();

        /// <summary>
        /// The user chose "later".
        /// </summary>
        void PosposeRateApp();
    }
}
