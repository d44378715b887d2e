/*
 * Supplies numeric thresholds for the rating flow. Two values are fixed. The rest are chosen from
 * GlobalState.Instance.RunMode each time they are read: TESTFLIGHT, ANDROIDBETA and ANDROIDALPHA
 * each get their own value, and every other mode gets a default.
 */
using RENNONOR.Core;

namespace RENNONOR.Presentation.Mobile.Services.Rate
{
    public static class RATE_TIMES
    {
        /// <summary>
        /// Fixed values, the same in every run mode.
        /// </summary>
        public static int MIN_TIMES_TO_SHOW_MAYBE_LATER_OPTION
        {
            get { return 1; }
        }

        public static int MAX_TIMES_USER_DECLINE_MAYBE_LATER_OPTION
        {
            get { return 4; }
        }

        public static int MAX_TIMES_APP_OPENED
        {
            get
            {
                // The switch runs on every read, so a change of RunMode takes effect on the next
                // access. Example: under ANDROIDBETA this returns 15, and under any mode not
                // listed it returns 10.
                switch (GlobalState.Instance.RunMode)
                {
                    case RUN_MODE.TESTFLIGHT: return 5;
                    case RUN_MODE.ANDROIDBETA: return 15;
                    case RUN_MODE.ANDROIDALPHA: return 15;
                    default: return 10;
                }
            }
        }

        public static int MAX_DAYS_AFTER_APP_INSTALLED
        {
            get
            {
                switch (GlobalState.Instance.RunMode)
                {
                    case RUN_MODE.TESTFLIGHT: return 20;
                    case RUN_MODE.ANDROIDBETA: return 30;
                    case RUN_MODE.ANDROIDALPHA: return 5;
                    // Any mode other than the three listed gets 1.
                    default: return 1;
                }
            }
        }


        public static int MAX_DAYS_AFTER_SENT_FEEDBACK
        {
            get
            {
                switch (GlobalState.Instance.RunMode)
                {
                    case RUN_MODE.TESTFLIGHT: return 5;
                    case RUN_MODE.ANDROIDBETA: return 10;
                    case RUN_MODE.ANDROIDALPHA: return 7;
                    default: return 1;
                }
            }
        }


        public static int MAX_TIMES_CUSTOMEQ_SAVES
        {
            get
            {
                switch (GlobalState.Instance.RunMode)
                {
                    case RUN_MODE.TESTFLIGHT: return 2;
                    case RUN_MODE.ANDROIDBETA: return 5;
                    case RUN_MODE.ANDROIDALPHA: return 15;
                    // TESTFLIGHT and the default case both give 2.
                    default: return 2;
                }
            }
        }


        public static int MAX_DAYS_TO_SHOW_FIRST_TIME_RATE_DIALOG
        {
            get
            {
                switch (GlobalState.Instance.RunMode)
                {
                    case RUN_MODE.TESTFLIGHT: return 10;
                    case RUN_MODE.ANDROIDBETA: return 20;
                    case RUN_MODE.ANDROIDALPHA: return 21;
                    default: return 10;
                }
            }
        }


        public static int MAX_DAYS_TO_SHOW_SECOND_TIME_RATE_DIALOG
        {
            get
            {
                switch (GlobalState.Instance.RunMode)
                {
                    // TESTFLIGHT and ANDROIDBETA share the value 20 here.
                    case RUN_MODE.TESTFLIGHT: return 20;
                    case RUN_MODE.ANDROIDBETA: return 20;
                    case RUN_MODE.ANDROIDALPHA: return 14;
                    default: return 1;
                }
            }
        }
    }

}
