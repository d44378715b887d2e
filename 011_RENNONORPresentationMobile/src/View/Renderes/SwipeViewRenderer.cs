using System.Windows.Input;
using Xamarin.Forms;

namespace RENNONOR.Presentation.Mobile.View.Renderes
{
    /// <summary>
    /// A SwipeView whose row also answers a single tap and a long press with commands. The
    /// platform renderer runs SingleCommand and LongCommand with their parameters and detaches both
    /// while IsBlockedGesture is true.
    /// </summary>
    public class SwipeViewRenderer : SwipeView
    {
        public static readonly BindableProperty SingleCommandProperty =
            BindableProperty.Create(nameof(SingleCommand), typeof(ICommand), typeof(SwipeViewRenderer), null);

        public static readonly BindableProperty SingleCommandParameterProperty =
            BindableProperty.Create(nameof(SingleCommandParameter), typeof(object), typeof(SwipeViewRenderer), null);

        public static readonly BindableProperty LongCommandProperty =
            BindableProperty.Create(nameof(LongCommand), typeof(ICommand), typeof(SwipeViewRenderer), null);

        public static readonly BindableProperty LongCommandParameterProperty =
            BindableProperty.Create(nameof(LongCommandParameter), typeof(object), typeof(SwipeViewRenderer), null);

        public static readonly BindableProperty IsBlockedGestureProperty =
            BindableProperty.Create(nameof(IsBlockedGesture), typeof(bool), typeof(SwipeViewRenderer), false);

        public ICommand SingleCommand
        {
            get => (ICommand)GetValue(SingleCommandProperty);
            set => SetValue(SingleCommandProperty, value);
        }

        public object SingleCommandParameter
        {
            get => GetValue(SingleCommandParameterProperty);
            set => SetValue(SingleCommandParameterProperty, value);
        }

        public ICommand LongCommand
        {
            get => (ICommand)GetValue(LongCommandProperty);
            set => SetValue(LongCommandProperty, value);
        }

        public object LongCommandParameter
        {
            get => GetValue(LongCommandParameterProperty);
            set => SetValue(LongCommandParameterProperty, value);
        }

        /// <summary>
        /// While true the tap and long-press commands do not run; the renderer clears it when the
        /// finger lifts or moves right.
        /// </summary>
        public bool IsBlockedGesture
        {
            get => (bool)GetValue(IsBlockedGestureProperty);
            set => SetValue(IsBlockedGestureProperty, value);
        }
    }
}
