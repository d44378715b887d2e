using RENNONOR.Core;
using RENNONOR.Presentation.Mobile.TB.ViewModel.Dynamic.Viper;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.Dynamic4.Viper
{
    /// <summary>
    /// The fourth dynamic screen: the game/chat mix, the mic monitor and chat boost.
    /// </summary>
    public class Dynamic4ViperMobileViewModel : DynamicViperMobileViewModel
    {
        private bool _isChatBoostEnabled;

        public Dynamic4ViperMobileViewModel()
        {
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            if (ViperProduct == null) return;

            OnChatBoostEnabledChanged(ViperProduct.ChatBoostEnabled);
        }

        public override void OnChatBoostEnabledChanged(bool enabled)
        {
            Logger.D($"enabled: {enabled}");
            IsChatBoostEnabled = enabled;
        }

        public bool IsChatBoostEnabled
        {
            get => _isChatBoostEnabled;
            set
            {
                if (_isChatBoostEnabled == value) return;
                _isChatBoostEnabled = value;
                OnPropertyChanged(nameof(IsChatBoostEnabled));

                if (ViperProduct == null || ViperProduct.ChatBoostEnabled == value) return;
                ViperProduct.ChatBoostEnabled = value;
            }
        }
    }
}
