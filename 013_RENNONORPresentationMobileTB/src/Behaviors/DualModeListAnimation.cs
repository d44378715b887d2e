/*
 * Fades the attached StackLayout out and back in whenever either of two bindable bool properties
 * changes. Both properties share one static change handler, and the target layout and busy flag
 * are static, so every instance of the behavior shares them and the most recently attached layout
 * is the one animated. A change that arrives while the busy flag is set starts no new fade.
 */
using System;
using Xamarin.Forms;

namespace RENNONOR.Presentation.Mobile.TB.Behaviors
{
    public class DualModeListAnimation : Behavior<StackLayout>
    {
        public static readonly BindableProperty IsLeftButtonClickedProperty = BindableProperty.Create(nameof(IsLeftButtonClicked),
            typeof(bool), typeof(DualModeListAnimation), false, propertyChanged: OnButtonClickedPropertyChanged, defaultBindingMode:BindingMode.TwoWay);

        public bool IsLeftButtonClicked
        {
            get => (bool)GetValue(IsLeftButtonClickedProperty);
            set => SetValue(IsLeftButtonClickedProperty, value);
        }

        public static readonly BindableProperty IsRightButtonClickedProperty = BindableProperty.Create(nameof(IsRightButtonClicked),
            typeof(bool), typeof(DualModeListAnimation), false, propertyChanged: OnButtonClickedPropertyChanged, defaultBindingMode: BindingMode.TwoWay);

        public bool IsRightButtonClicked
        {
            get => (bool)GetValue(IsRightButtonClickedProperty);
            set => SetValue(IsRightButtonClickedProperty, value);
        }

        /// <summary>
        /// Shared by all instances; it stays true from the start of the fade-out until the fade-in
        /// finishes, and the handler returns early while it is set.
        /// </summary>
        private static bool _isBusy;
        /// <summary>
        /// Static, so attaching the behavior to another layout changes the target for every
        /// instance.
        /// </summary>
        private static StackLayout _stackLayout;

        protected override void OnAttachedTo(StackLayout stackLayout)
        {
            _stackLayout = stackLayout;

            base.OnAttachedTo(stackLayout);
        }

        private static void OnButtonClickedPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (_isBusy)
                return;

            Device.BeginInvokeOnMainThread(async () =>
            {
                if (_stackLayout == null)
                    return;

                _isBusy = true;

                // Two 200 ms fades awaited in turn, so one cycle lasts about 400 ms and the layout
                // reaches opacity 0 before returning to 1.
                await _stackLayout.FadeTo(0, 200);
                await _stackLayout.FadeTo(1, 200);

                _isBusy = false;
            });
        }
    }
}
