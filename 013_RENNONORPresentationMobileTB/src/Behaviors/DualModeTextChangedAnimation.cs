/*
 * Shakes a Label sideways whenever its Text property changes, using the same attach and detach
 * subscription pattern. The shake is six 50 ms horizontal moves that shrink in size, about 300 ms
 * in all, run on the main thread.
 */
using System;
using Xamarin.Forms;

namespace RENNONOR.Presentation.Mobile.TB.Behaviors
{
    public class DualModeTextChangedAnimation : Behavior<Label>
    {
        protected override void OnAttachedTo(Label label)
        {
            label.PropertyChanged += OnPropertyChanged;

            base.OnAttachedTo(label);
        }

        protected override void OnDetachingFrom(Label label)
        {
            label.PropertyChanged -= OnPropertyChanged;

            base.OnDetachingFrom(label);
        }

        private void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Text")
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    var label = (Label)sender;
                    uint timeout = 50;
                    await label.TranslateTo(-15, 0, timeout);
                    await label.TranslateTo(15, 0, timeout);
                    await label.TranslateTo(-10, 0, timeout);
                    await label.TranslateTo(10, 0, timeout);
                    await label.TranslateTo(-5, 0, timeout);
                    await label.TranslateTo(5, 0, timeout);

                    // The last move ends at +5, so the offset is set back to zero to leave the
                    // label at its original position.
                    label.TranslationX = 0;
                });

            }
        }
    }
}
