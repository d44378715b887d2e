/*
 * Pulses a BoxView each time its Color property changes. The behavior subscribes to
 * PropertyChanged on attach and unsubscribes on detach. On each change it scales the view to twice
 * its size over 2000 ms, then back to normal over 2000 ms.
 */
using System;
using Xamarin.Forms;

namespace RENNONOR.Presentation.Mobile.TB.Behaviors
{
    public class DualModeStatusAnimation : Behavior<BoxView>
    {
        protected override void OnAttachedTo(BoxView boxView)
        {
            boxView.PropertyChanged += OnPropertyChanged;

            base.OnAttachedTo(boxView);
        }

        protected override void OnDetachingFrom(BoxView boxView)
        {
            boxView.PropertyChanged -= OnPropertyChanged;

            base.OnDetachingFrom(boxView);
        }

        private void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Color")
            {
                // The scaling animations act on a view, so they are queued onto the main thread.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    var boxView = (BoxView)sender;
                    await boxView.ScaleTo(2, 2000);
                    await boxView.ScaleTo(1, 2000);
                });

            }
        }
    }
}
