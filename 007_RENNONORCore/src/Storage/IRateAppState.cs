/*
 * Persists the counters and timestamps behind app rating: install, rating and feedback dates, app
 * opens, custom EQ saves, and the Pospose-rate count and date.
 */
using System;

namespace RENNONOR.Core.Storage
{
    public interface IRateAppState
    {
        /// <summary>
        /// Remove the state of RateApp.
        /// </summary>
        /// <param name="key"></param>
        bool? RemoveRatingStatePreference(string key);

        DateTime? GetDateTimeUserRatedApp();

        /// <summary>
        /// Takes no value, so the implementation picks the timestamp it stores, as do the other
        /// date Store methods.
        /// </summary>
        bool? StoreDateTimeUserRatedApp();

        DateTime? GetDateTimeUserSentImproveFeedback();

        bool? StoreDateTimeImproveFeedback();

        int? GetTimesAppOpened();
        
        bool? StoreTimesAppOpened(int timeOpened);

        DateTime? GetDateTimeAppWasInstalled();

        bool? StoreDateTimeAppWasInstalled();

        int? GetNumberCustomEQSave();

        bool? StoreNumberCustomEQSave(int count);

        int? GetNumberPosposeRate();

        DateTime? GetDateTimePosposeRate();

        bool? StoreNumberPosposeRate(int count);

        bool? StoreDateTimePosposeRate();
    }
}
