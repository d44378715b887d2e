/*
 * Decides whether to show a rating prompt and which kind, using counters and dates kept in the
 * persistent state resolved at construction. CheckIfUserHasRate is the main gate: it stops for
 * users who have rated or used up their postpones, and records the first launch. After that it
 * picks the store prompt once a postpone wait has passed, or the enjoy prompt after enough opens
 * or days, or the feedback prompt once the wait after feedback has passed. CheckTimesCustomEQSaves
 * is a second trigger driven by equalizer saves. Several checks write state while they run, so one
 * call can change the next result.
 */
using System;
using RENNONOR.Core;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Storage;
using RENNONOR.Presentation.Mobile.Services.StoreReview;
using RENNONOR.Presentation.Mobile.ViewModel;
using Xamarin.Essentials;

namespace RENNONOR.Presentation.Mobile.Services.Rate
{
    public class RateManager : IRateService
    {
        /// <summary> Allow to save and store states </summary>
        private IPersistentState _persistentState;

        /// <summary> Rate service for all the platforms </summary>
        protected IStoreReviewManager _storeReviewManager;

        /// <summary>
        /// Both dependencies are resolved once here and kept, so they must be registered in the
        /// locator before a RateManager is built.
        /// </summary>
        public RateManager()
        {
            _persistentState = RENNONORLocator.Instance.Resolve<IPersistentState>();

            _storeReviewManager = RENNONORLocator.Instance.Resolve<IStoreReviewManager>();
        }

        /// <summary>
        /// The rated/declined gate runs first, so nothing below writes state for those users. On
        /// the very first launch only the install date and an open count of 1 are stored. A user
        /// with at least one postpone can get only the store prompt; other users can get only the
        /// enjoy prompt. When that branch yields nothing, the feedback wait is checked last.
        /// </summary>
        public RATING_TYPE CheckIfUserHasRate()
        {
            if (HasUserRatedApp() || UserHasDeclinedAllMaxTimesToRateApp())
            {
                Logger.D("User already has rated/declined the app.");
                return RATING_TYPE.NONE;
            }

            if (VersionTracking.IsFirstLaunchEver)
            {
                Logger.D("Is the first time the user opens the app.");
                SaveFirstTimeAppHasOpened();

                return RATING_TYPE.NONE;
            }

            if (CheckUserHasPosposedRateApp())
            {
                if (CheckTimeAfterUserChooseMaybeLaterOption())
                {
                    Logger.D("Its time to show Rate dialog because of MaybeLater Option");
                    return RATING_TYPE.RATING_STORE;
                }
            }
            else
            {
                // Short-circuit order: the open-count check runs first and also saves the
                // incremented count, and the install-age check runs only when it returns false.
                if (CheckIfAppHasOpenedTimesAfterInstalledOrUpdate()
                    || CheckIfAppHasOpenedAfterNDaysInstalled())
                {
                    Logger.D("Its time to show Rate dialog.");
                    return RATING_TYPE.RATING_ENJOY;
                }
            }

            if (CheckTimeAfterFirstFeedbackSent())
            {
                Logger.D("Its time to show Rate dialog.");
                return RATING_TYPE.RATING_FEEDBACK;
            }

            return RATING_TYPE.NONE;
        }

        /// <summary>
        /// Users who have rated, have postponed at least once, or whose feedback wait has passed
        /// get nothing. Otherwise the stored save count grows by one on each call. With a limit of
        /// 3, stored counts 0 and 1 give NONE and store 1 and 2. The third call stores 3 and
        /// returns RATING_STORE, and so does every call after it.
        /// </summary>
        public RATING_TYPE CheckTimesCustomEQSaves()
        {
            if(HasUserRatedApp() || CheckUserHasPosposedRateApp() || CheckTimeAfterFirstFeedbackSent())
            {
                return RATING_TYPE.NONE;
            }

            var times = _persistentState.GetNumberCustomEQSave().Value;
            times++;
            
            if(times >= RATE_TIMES.MAX_TIMES_CUSTOMEQ_SAVES)
            {
                _persistentState.StoreNumberCustomEQSave(times);
                
                return RATING_TYPE.RATING_STORE;
            }
            else
            {
                _persistentState.StoreNumberCustomEQSave(times);
                return RATING_TYPE.NONE;
            }
        }

        public bool SaveDateTimeUserSentImproveFeedback()
        {
            return (bool)_persistentState.StoreDateTimeImproveFeedback();
        }

        public bool SaveDateTimeUserRateApp()
        {
            return (bool)_persistentState.StoreDateTimeUserRatedApp();
        }

        public bool RemoveDateTimeUserRateApp()
        {
            return (bool)_persistentState.RemoveRatingStatePreference("DATE_USER_HAS_SENT_IMPROVE_FEEDBACK");
        }

        /// <summary>
        /// Each postpone adds one to the count and stamps the postpone date again; the count drives
        /// the declined-forever gate and the wait that GetMaxDaysForRateUs picks.
        /// </summary>
        public void PosposeRateApp()
        {
            var times = _persistentState.GetNumberPosposeRate().Value;

            times++;

            _persistentState.StoreDateTimePosposeRate();
            _persistentState.StoreNumberPosposeRate(times);
        }

        #region PRIVATE _ METHODS

        private bool CheckTimeAfterFirstFeedbackSent()
        {
         

            // Counts above the limit disable the feedback prompt; CheckIfUserHasRate already
            // returns earlier for counts at or over the limit.
            if (_persistentState.GetNumberPosposeRate() > RATE_TIMES.MAX_TIMES_USER_DECLINE_MAYBE_LATER_OPTION)
            {
                return false;
            }

            var dateFeedback = _persistentState.GetDateTimeUserSentImproveFeedback();
            if (dateFeedback == null)
            {
                return false;
            }

            var difference = dateFeedback - DateTime.Now;
            // The span is taken as an absolute value, so the order of subtraction does not matter.
            // In THEN_BY_DAYS its Days component is compared, and in other run modes its Minutes
            // component.
            return (GlobalState.Instance.RunMode == Core.RUN_MODE.THEN_BY_DAYS ? Math.Abs(difference.Value.Days) : Math.Abs(difference.Value.Minutes)) >=
                       RATE_TIMES.MAX_DAYS_AFTER_SENT_FEEDBACK;
        }

        private bool HasUserRatedApp()
        {
            var isAppRated = _persistentState.GetDateTimeUserRatedApp();
            if (isAppRated.HasValue && isAppRated.Value != null)
            {
                return true;
            }

            return false;
        }

        private void SaveFirstTimeAppHasOpened()
        {
            _persistentState.StoreDateTimeAppWasInstalled();
            _persistentState.StoreTimesAppOpened(1);
        }


        /// <summary>
        /// Example with a limit of 5: a stored 3 becomes 4, is saved, and false is returned. On the
        /// next call 5 is computed and true is returned without saving, so the stored count stays
        /// at 4 and every later call returns true again.
        /// </summary>
        private bool CheckIfAppHasOpenedTimesAfterInstalledOrUpdate()
        {
            var times = (_persistentState.GetTimesAppOpened() + 1).Value;
            if (times == RATE_TIMES.MAX_TIMES_APP_OPENED)
            {
                return true;
            }

            _persistentState.StoreTimesAppOpened(times);
            return false;
        }

        /// <summary>
        /// Without a stored install date the result is false. With one, the Days component of the
        /// absolute age, or its Minutes component outside THEN_BY_DAYS, is compared with
        /// MAX_DAYS_AFTER_APP_INSTALLED.
        /// </summary>
        private bool CheckIfAppHasOpenedAfterNDaysInstalled()
        {
            var firstDateAppInstalled = _persistentState.GetDateTimeAppWasInstalled();
            if (firstDateAppInstalled.HasValue)
            {
                if (GlobalState.Instance.RunMode == Core.RUN_MODE.THEN_BY_DAYS)
                { 
                    if (Math.Abs((DateTime.Now - firstDateAppInstalled).Value.Days) >= RATE_TIMES.MAX_DAYS_AFTER_APP_INSTALLED)
                        return true;

                }
                else
                {
                    if (Math.Abs((DateTime.Now - firstDateAppInstalled).Value.Minutes) >= RATE_TIMES.MAX_DAYS_AFTER_APP_INSTALLED)
                        return true;

                }
            }

            return false;
        }

        private bool CheckTimeAfterUserChooseMaybeLaterOption()
        {
            var times = _persistentState.GetNumberPosposeRate();
            // Only postpone counts from MIN_TIMES_TO_SHOW_MAYBE_LATER_OPTION through
            // MAX_TIMES_USER_DECLINE_MAYBE_LATER_OPTION qualify; a missing postpone date also
            // gives false.
            if (times < RATE_TIMES.MIN_TIMES_TO_SHOW_MAYBE_LATER_OPTION ||
                times > RATE_TIMES.MAX_TIMES_USER_DECLINE_MAYBE_LATER_OPTION)
            {
                return false;
            }

            var dateRate = _persistentState.GetDateTimePosposeRate();
            if (dateRate == null)
            {
                return false;
            }

            // The wait grows with the count; for example, a count of 2 waits
            // MAX_DAYS_TO_SHOW_FIRST_TIME_RATE_DIALOG units after the last postpone.
            var daysUntilRateDialog = GetMaxDaysForRateUs(times.Value);
            if (GlobalState.Instance.RunMode == Core.RUN_MODE.THEN_BY_DAYS)
            {
                return Math.Abs((DateTime.Now - dateRate.Value).Days) >= daysUntilRateDialog;
            }
            else
            {
                return Math.Abs((DateTime.Now - dateRate.Value).Minutes) >= daysUntilRateDialog;
            }
        }

        private bool CheckUserHasPosposedRateApp()
        {
            var times = _persistentState.GetNumberPosposeRate();
            return times > 0;
        }

        private bool
            UserHasDeclinedAllMaxTimesToRateApp() // IF user has declined all times rate dialog, we skip it forever.
        {
            var times = _persistentState.GetNumberPosposeRate();
            return times >= RATE_TIMES.MAX_TIMES_USER_DECLINE_MAYBE_LATER_OPTION;
        }

        /// <summary>
        /// Return max time to show rate dialog depends of which display has been.
        /// </summary>
        int GetMaxDaysForRateUs(int times)
        {
            int days;
            // A count of 1 reuses the feedback wait and 2 uses the first-time wait; any other
            // value, including 0 or a negative, uses the second-time wait.
            switch (times)
            {
                case 1:
                    days = RATE_TIMES.MAX_DAYS_AFTER_SENT_FEEDBACK;
                    break;
                case 2:
                    days = RATE_TIMES.MAX_DAYS_TO_SHOW_FIRST_TIME_RATE_DIALOG;
                    break;
                default:
                    days = RATE_TIMES.MAX_DAYS_TO_SHOW_SECOND_TIME_RATE_DIALOG;
                    break;
            }
            return days;
        }
        #endregion
    }
}
