/*
 * Adds tap and long-press commands to a swipe view and lets the element switch them off while a
 * gesture is blocked. The click handlers run the element's SingleCommand or LongCommand with their
 * parameters. Changes to IsBlockedGesture detach or reattach those handlers. Touch handling clears
 * that flag when the finger lifts or moves right.
 */
using Android.Content;
using Android.Views;
using System;
using System.ComponentModel;
using Xamarin.Forms.Platform.Android;
using RENNONORSwipeView = RENNONOR.Presentation.Mobile.View.Renderes.SwipeViewRenderer;
namespace RENNONOR.App.Platform.Android.Renderers
{
    public class RENNONORSwipeViewRenderer : SwipeViewRenderer
    {
        /// <summary>
        /// Guards AttachEvents and DetachEvents so handlers are never subscribed twice or removed
        /// when absent.
        /// </summary>
        private bool _attached;
        /// <summary>
        /// X position of the last Down event; Move events compare against it, not against the
        /// previous move.
        /// </summary>
        private float _lastX;
        private RENNONORSwipeView _element;

        public RENNONORSwipeViewRenderer(Context context) : base(context)
        {
        }
        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.SwipeView> e)
        {
            base.OnElementChanged(e);

            if (Control == null) return;

            // Cached once; the cast throws if the element is not the custom swipe view type.
            if (_element == null)
                _element = (RENNONORSwipeView)Element;

            AttachEvents();
        }

        private void Control_LongClick(object sender, EventArgs e)
        {
            _element.LongCommand?.Execute(_element.LongCommandParameter);
        }

        private void Control_SingleClick(object sender, EventArgs e)
        {
            _element.SingleCommand?.Execute(_element.SingleCommandParameter);
        }
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (e.PropertyName == nameof(RENNONORSwipeView.IsBlockedGesture))
            {
                if (_element.IsBlockedGesture)
                    DetachEvents();
                else
                    AttachEvents();
            }
        }
        public override bool OnTouchEvent(MotionEvent e)
        {
            switch (e.Action)
            {
                case MotionEventActions.Up:
                    if (_element.IsBlockedGesture)
                        _element.IsBlockedGesture = false;
                    break;
                case MotionEventActions.Move:
                    // Example: Down at x 100, then a Move to 120 clears the block, while a Move to
                    // 80 leaves it set.
                    if (e.GetX() > _lastX)
                        _element.IsBlockedGesture = false;
                    break;
                case MotionEventActions.Down:
                    _lastX = e.GetX();
                    break;
                default:
                    break;
            }
            // The base result is returned, so this override never consumes the event itself.
            return base.OnTouchEvent(e);
        }

        private void AttachEvents()
        {
            if (!_attached)
            {
                // With no control yet, _attached stays false so a later call can still subscribe.
                if(Control == null) return;
                Control.LongClick += Control_LongClick;
                Control.Click += Control_SingleClick;
                Control.LongClickable = true;
                Control.Clickable = true;
                _attached = true;
            }
        }

        private void DetachEvents()
        {
            if (_attached)
            {
                if (Control == null) return;
                Control.LongClick -= Control_LongClick;
                Control.Click -= Control_SingleClick;
                Control.LongClickable = false;
                Control.Clickable = false;
                _attached = false;
            }
        }
    }
}
