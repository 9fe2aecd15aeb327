/*
 * Turns a horizontal drag across a SwipeableCollectionView into a swipe-left or swipe-right
 * command, while still passing every touch event to the base renderer. A Down event records the
 * start position and each Move compares the current position with it. An Up event clears the flag
 * that limits each gesture to one command.
 */
using Android.Content;
using Android.Views;
using Loop.App.Controls;
using Xamarin.Forms.Platform.Android;

namespace Loop.Droid.Renderers
{
    public class SwipeableCollectionViewRenderer : CollectionViewRenderer
    {
        /// <summary>
        /// A drag must cover more than this fraction of the renderer's width before a command runs.
        /// </summary>
        private const double SwipingThreshold = 0.25;
        private int _touchDownXPosition;
        private bool _isCommandExcecuted;

        public SwipeableCollectionViewRenderer(Context context) : base(context)
        {

        }

        public override bool DispatchTouchEvent(MotionEvent e)
        {
            if (e.ActionMasked == MotionEventActions.Down)
            {
                // Stored from RawX, a screen position, as Move compares RawX, a screen
                // position.
                _touchDownXPosition = (int)e.RawX;
                return base.DispatchTouchEvent(e);
            }
            else if (e.ActionMasked == MotionEventActions.Move)
            {
                if (Element is SwipeableCollectionView swipeableCollectionView)
                {
                    // Distance as a fraction of the native width. With a width of 1000 pixels, a
                    // start at 500 and a move to 200 give -0.3, which is past the threshold, so
                    // the left command runs.
                    var swipeDistance = (e.RawX - _touchDownXPosition) / Width;
                    // Only the sign of swipeX is used, and it matches the sign of swipeDistance
                    // whenever the element width is positive.
                    var swipeX = (int)(swipeDistance * swipeableCollectionView.Width);
                    if (System.Math.Abs(swipeDistance) > SwipingThreshold)
                    {
                        if (swipeX < 0)
                        {
                            if (!_isCommandExcecuted)
                            {
                                swipeableCollectionView.OnSwipeLeftCommand?.Execute(null);
                                _isCommandExcecuted = true;
                            }
                        }
                        else
                        {
                            if (!_isCommandExcecuted)
                            {
                                swipeableCollectionView.OnSwipeRightCommand?.Execute(null);
                                _isCommandExcecuted = true;
                            }
                        }
                    }
                }

                return base.DispatchTouchEvent(e);
            }
            else if (e.ActionMasked == MotionEventActions.Up)
            {
                _isCommandExcecuted = false;
                return base.DispatchTouchEvent(e);
            }

            return base.DispatchTouchEvent(e);
        }
    }
}
