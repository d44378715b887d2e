/*
 * Adds tap and long-press commands to a SwipeView on Android, reading them from the custom
 * SwipeViewRenderer element. OnElementChanged caches that element and hooks the native Click and
 * LongClick events. Changes to IsBlockedGesture, seen in OnElementPropertyChanged, switch those
 * hooks off and on. OnTouchEvent clears IsBlockedGesture when a finger lifts, or moves to the
 * right of where it went down, and _attached keeps the handlers from being added or removed twice.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Views;
using Xamarin.Forms.Platform.Android;
using SwipeViewRenderer = Xamarin.Forms.Platform.Android.SwipeViewRenderer;

namespace RENNONOR.Droid.Renderere
{
    public class RENNONORSwipeViewRenderer : SwipeViewRenderer
    {
        /// <summary>
        /// True while the click handlers are subscribed; AttachEvents and DetachEvents check it so
        /// a repeated call does nothing.
        /// </summary>
        bool _attached;
        /// <summary>
        /// X of the last Down event; Move compares against this press point, not against the
        /// previous move.
        /// </summary>
        float _lastX;
        RENNONOR.View.Controls.SwipeViewRenderer _element;
        public RENNONORSwipeViewRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.SwipeView> e)
        {           
            base.OnElementChanged(e);

            if (Control != null)
            {
                // The element is cast only once, which assumes the SwipeView is the custom
                // control; a later element change keeps the first cached element.
                if (_element == null)
                {
                    _element = (RENNONOR.View.Controls.SwipeViewRenderer)Element;

                }

                AttachEvents();

            }
        }
        void Control_LongClick(object sender, EventArgs e)
        {
            _element.LongCommand?.Execute(_element.LongCommandParameter);
        }

        void Control_SingleClick(object sender, EventArgs e)
        {
            _element.SingleCommand?.Execute(_element.SingleCommandParameter);
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (e.PropertyName == nameof(RENNONOR.View.Controls.SwipeViewRenderer.IsBlockedGesture))
            {
                if (_element.IsBlockedGesture)
                {
                    DetachEvents();
                }
                else
                {
                    AttachEvents();
                }
            }
        }
        public override bool OnTouchEvent(MotionEvent e)
        {
            switch (e.Action)
            {
                #region up
                case MotionEventActions.Up:
                    {
                        if (_element.IsBlockedGesture)
                        {
                            _element.IsBlockedGesture = false;
                        }
                        break;
                    }
                #endregion
                #region move
                case MotionEventActions.Move:
                    {
                        float x = e.GetX();

                        // Example: down at x 100, then a move to x 120 clears the block because
                        // 120 > 100, while a move to x 80 leaves it set.
                        if (x > _lastX)
                        {
                            _element.IsBlockedGesture = false;
                        }
                        break;
                    }
                #endregion
                #region down
                case MotionEventActions.Down:
                    {
                        _lastX = e.GetX();
                        break;
                    }
                    #endregion
            }
            // Every event still goes to the base so the swipe itself keeps working.
            return base.OnTouchEvent(e);
        }
        private void AttachEvents()
        {
            if (!_attached)
            {
                // With no native control yet, _attached stays false so a later call can still
                // subscribe.
                if (Control == null)
                {
                    return;
                }
                Control.LongClick += Control_LongClick;
                this.Control.Click += this.Control_SingleClick;
                this.Control.LongClickable = true;
                this.Control.Clickable = true;
                _attached = true;

            }
        }
        private void DetachEvents()
        {
            if (_attached)
            {
                if (Control == null)
                {
                    return;
                }
                Control.LongClick -= Control_LongClick;
                this.Control.Click -= this.Control_SingleClick;
                this.Control.LongClickable = false;
                this.Control.Clickable = false;
                _attached = false;
            }
        }

    }

}
