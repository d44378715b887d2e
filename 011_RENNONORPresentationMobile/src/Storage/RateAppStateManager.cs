/*
 * Stores the rating prompt's state in Xamarin.Essentials Preferences under fixed string keys: the
 * dates the app was installed, rated, postponed and when feedback was sent, plus counts of app
 * opens, equalizer saves and postpones. Every store method removes the old entry, writes the new
 * value or the current local time, and returns whether the key now exists. Date getters return
 * null when the key is missing or holds default(DateTime), and count getters return 0 when the key
 * is missing. Several of these keys are also cleared by
 * AnalyticsStateManager.CleanPersistantStateVersion.
 */
using System;
using RENNONOR.Core;
using RENNONOR.Core.Storage;
using RENNONOR.Core.Utilities;
using Xamarin.Essentials;

namespace RENNONOR.Presentation.Mobile.Storage
{
    public class RateAppStateManager : IRateAppState
    {
        /// <summary>
        /// Remove a single preference by its key.
        /// </summary>
        /// <param name="key">Delete preferece</param>
        public bool? RemoveRatingStatePreference(string key)
        {
            // Returns true whenever the key is absent afterwards, including when it was never
            // stored, so the result cannot tell a removal from a missing key.
            if (Preferences.ContainsKey(key))
            {
                Preferences.Remove(key);
            }
            return !Preferences.ContainsKey(key);
        }

        public DateTime? GetDateTimeUserRatedApp()
        {
            if (Preferences.ContainsKey("DATE_USER_HAS_RATED_THE_APP"))
            {
                var dateUserRatedApp = Preferences.Get("DATE_USER_HAS_RATED_THE_APP",
                    default(DateTime));
                // default(DateTime) serves as the not-found fallback, so a stored
                // DateTime.MinValue also reads as null.
                if (dateUserRatedApp != default)
                {
                    return dateUserRatedApp;
                }
            }
            return null;
        }

        public bool? StoreDateTimeUserRatedApp()
        {
            if (Preferences.ContainsKey("DATE_USER_HAS_RATED_THE_APP"))
            {
                Preferences.Remove("DATE_USER_HAS_RATED_THE_APP");
            }
            // DateTime.Now is local time, so any comparison against these stored dates must also
            // use local time to stay consistent.
            Preferences.Set("DATE_USER_HAS_RATED_THE_APP", DateTime.Now);
            return Preferences.ContainsKey("DATE_USER_HAS_RATED_THE_APP");
        }

        public DateTime? GetDateTimeUserSentImproveFeedback()
        {
            if (Preferences.ContainsKey("DATE_USER_HAS_SENT_IMPROVE_FEEDBACK"))
            {
                var dateUserSentFeedback = Preferences.Get("DATE_USER_HAS_SENT_IMPROVE_FEEDBACK",
                    default(DateTime));
                if (dateUserSentFeedback != default)
                {
                    return dateUserSentFeedback;
                }
            }
            return null;
        }

        public bool? StoreDateTimeImproveFeedback()
        {
            if (Preferences.ContainsKey("DATE_USER_HAS_SENT_IMPROVE_FEEDBACK"))
            {
                Preferences.Remove("DATE_USER_HAS_SENT_IMPROVE_FEEDBACK");
            }
            Preferences.Set("DATE_USER_HAS_SENT_IMPROVE_FEEDBACK", DateTime.Now);
            return Preferences.ContainsKey("DATE_USER_HAS_SENT_IMPROVE_FEEDBACK");
        }

        public int? GetTimesAppOpened()
        {
            if (Preferences.ContainsKey("TIMES_USER_HAS_OPENED_THE_APP"))
            {
                // A missing key and a stored 0 both read as 0, and this nullable return is never
                // null.
                return Preferences.Get("TIMES_USER_HAS_OPENED_THE_APP",
                    0);
            }

            return 0;
        }

        public bool? StoreTimesAppOpened(int timeOpened)
        {
            if (Preferences.ContainsKey("TIMES_USER_HAS_OPENED_THE_APP"))
            {
                Preferences.Remove("TIMES_USER_HAS_OPENED_THE_APP");
            }
            // Any int is accepted as it is, including 0 or a negative, with no range check.
            Preferences.Set("TIMES_USER_HAS_OPENED_THE_APP", timeOpened);
            return Preferences.ContainsKey("TIMES_USER_HAS_OPENED_THE_APP");
        }

        public DateTime? GetDateTimeAppWasInstalled()
        {
            if (Preferences.ContainsKey("DATE_APP_WAS_INSTALLED"))
            {
                var dateUserAppInstalled = Preferences.Get("DATE_APP_WAS_INSTALLED",
                        default(DateTime));
                if (dateUserAppInstalled != default)
                {
                    return dateUserAppInstalled;
                }
            }

            return null;
        }

        public bool? StoreDateTimeAppWasInstalled()
        {
            if (Preferences.ContainsKey("DATE_APP_WAS_INSTALLED"))
            {
                Preferences.Remove("DATE_APP_WAS_INSTALLED");
            }
            Preferences.Set("DATE_APP_WAS_INSTALLED", DateTime.Now);
            return Preferences.ContainsKey("DATE_APP_WAS_INSTALLED");
        }

        public int? GetNumberCustomEQSave()
        {
            if (Preferences.ContainsKey("NUMBER_CUSTOM_EQ_WAS_SAVE"))
            {
                // As with the open count, a missing key and a stored 0 both read as 0.
                return Preferences.Get("NUMBER_CUSTOM_EQ_WAS_SAVE",
                    0);
            }

            return 0;
        }

        public bool? StoreNumberCustomEQSave(int count)
        {
            if (Preferences.ContainsKey("NUMBER_CUSTOM_EQ_WAS_SAVE"))
            {
                Preferences.Remove("NUMBER_CUSTOM_EQ_WAS_SAVE");
            }
            Preferences.Set("NUMBER_CUSTOM_EQ_WAS_SAVE", count);
            return Preferences.ContainsKey("NUMBER_CUSTOM_EQ_WAS_SAVE");
        }

        public int? GetNumberPosposeRate()
        {
            if (Preferences.ContainsKey("NUMBER_USER_HAS_POSPOSE_TO_RATED_APP"))
            {
                // The postpone count follows the same rule: 0 when it has never been stored.
                return Preferences.Get("NUMBER_USER_HAS_POSPOSE_TO_RATED_APP",
                    0);
            }

            return 0;
        }

        public DateTime? GetDateTimePosposeRate()
        {
            if (Preferences.ContainsKey("DATE_USER_POSPOSE_TO_RATED_APP"))
            {
                var posposeUserRate = Preferences.Get("DATE_USER_POSPOSE_TO_RATED_APP",
                    default(DateTime));
                // The same default-as-missing rule applies; StoreDateTimePosposeRate overwrites
                // this date with the current time on each call.
                if (posposeUserRate != default)
                {
                    return posposeUserRate;
                }
            }
            return null;
        }

        public bool? StoreNumberPosposeRate(int count)
        {
            if (Preferences.ContainsKey("NUMBER_USER_HAS_POSPOSE_TO_RATED_APP"))
            {
                Preferences.Remove("NUMBER_USER_HAS_POSPOSE_TO_RATED_APP");
            }
            // The postpone count and the postpone date are separate keys written by separate
            // methods, and nothing here keeps them in step.
            Preferences.Set("NUMBER_USER_HAS_POSPOSE_TO_RATED_APP", count);
            return Preferences.ContainsKey("NUMBER_USER_HAS_POSPOSE_TO_RATED_APP");
        }

        public bool? StoreDateTimePosposeRate()
        {
            if (Preferences.ContainsKey("DATE_USER_POSPOSE_TO_RATED_APP"))
            {
                Preferences.Remove("DATE_USER_POSPOSE_TO_RATED_APP");
            }
            Preferences.Set("DATE_USER_POSPOSE_TO_RATED_APP", DateTime.Now);
            return Preferences.ContainsKey("DATE_USER_POSPOSE_TO_RATED_APP");
        }
    }
}
