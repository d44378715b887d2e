/*
 * Carries the texts, image, link and flag for one pairing-guide popup. PairingGuidePopupViewModel
 * copies every property once in its constructor, so changes made to this object afterwards do not
 * reach an open popup.
 */
using Xamarin.Forms;

namespace RENNONOR.Presentation.Mobile.ViewModel.PairingGuide.Objects
{
    public class PairingGuideData
    {
        public string Title1 { set; get; }
        /// <summary>
        /// Defaults to an empty string rather than null, as do BannerTextViperWarning and
        /// TextArea2; the other strings stay null unless set.
        /// </summary>
        public string Title2 { set; get; } = string.Empty;
        public string BannerTextViperWarning { set; get; } = string.Empty;
        public string BannerTextViperXWarning { set; get; }
        public string BannerTextViperPWarning { set; get; }
        public string SubTitle { set; get; }
        public string Image { set; get; }
        public string TextArea1 { set; get; }
        public string TextArea2 { set; get; } = string.Empty;
        public string TextAreaBulletTitle { set; get; }
        public string TextAreaBullet2Title { set; get; }
        public string TextAreaBullet1 { set; get; }
        public string TextAreaBullet2 { set; get; }
        public string TextAreaBullet3 { set; get; }
        public string TextAreaBullet4 { set; get; }
        public string TextAreaBullet5 { set; get; }
        public string TextAreaBullet6 { set; get; }
        /// <summary>
        /// When null or empty, LearnMoreCommand in the popup view model returns at once and leaves
        /// the popup open.
        /// </summary>
        public string Link { set; get; }
        public bool IsAirChatty { get; set; }
    }
}
