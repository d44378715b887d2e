/*
 * HELP starts at 1, so no member is 0 and default(SOCIAL_MEDIA) matches no member.
 */
using Xamarin.Forms;
using RENNONOR.Core.Utilities;

namespace RENNONOR.Core.ViewModel
{
    public enum SOCIAL_MEDIA
    {
        HELP = 1,
        TWITTER,
        INSTAGRAM,
        FACEBOOK,
        YOUTUBE,
        SELRIMEX_BLOG,
        TECH_SUPPORT,
        /// <summary>
        /// Counting up from HELP = 1, UNKNOWN takes the value 8.
        /// </summary>
        UNKNOWN
    }
}
