/*
 * Turns raw touch events on an Android view's native container into pan gestures reported to the
 * shared cross-platform effect's OnPanUpdated callback. OnAttached finds that shared effect on the
 * element and subscribes to Container.Touch, and OnDetached unsubscribes. Down stores the press
 * position, and each later Move reports the offset from that position in raw screen coordinates.
 */
using System;
using System.Linq;
using Android.Views;
using Loop.App.Effects;

using Loop.Droid.Effects;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ResolutionGroupName("XamarinArrow")]
[assembly: ExportEffect(typeof(Loop.Droid.Effects.NonRelativeDragEffect), nameof(Loop.Droid.Effects.NonRelativeDragEffect))]

namespace Loop.Droid.Effects
{
    public class NonRelativeDragEffect : PlatformEffect
    {
        private global::Xamarin.Forms.View _view;
        /// <summary>
        /// Screen-raw press position, written on Down and read by every following Move to compute
        /// the offset.
        /// </summary>
        float _startX, _startY;
        private  Loop.App.Effects.NonRelativeDragEffect _effect;

        protected override void OnAttached()
        {
            if (Container != null)
            {
                var view = Element as global::Xamarin.Forms.View;
                if (view != null)
                {
                    _view = view;
                    // Keeps the element's shared effect so touch handling can reach its
                    // OnPanUpdated callback.
                    _effect = (App.Effects.NonRelativeDragEffect) _view.Effects.FirstOrDefault(e => e is Loop.App.Effects.NonRelativeDragEffect);
                    Container.Touch += ContainerOnTouch;
                }
            }
        }

        protected override void OnDetached()
        {
            Container.Touch -= ContainerOnTouch;
        }

        private void ContainerOnTouch(object sender, global::Android.Views.View.TouchEventArgs e)
        {
            if (_view != null)
            {
                if (e?.Event !=  null)
                {
                    if (e.Event?.Action == MotionEventActions.Move)
                    {
                        // RawX/RawY stay fixed to the screen even while the view itself moves, so
                        // a press at RawX 100 and a move to 130 reports a total X of 30.
                        _effect.OnPanUpdated?.Invoke(this, new PanUpdatedEventArgs(GestureStatus.Running, 0, e.Event.RawX - _startX, e.Event.RawY - _startY));
                    }
                    else
                    {
                        // Actions other than Down, Up and Cancel fall through and raise nothing.
                        if (e.Event.Action == MotionEventActions.Down)
                        {
                            _startX = e.Event.RawX;
                            _startY = e.Event.RawY;

                            _effect.OnPanUpdated?.Invoke(this, new PanUpdatedEventArgs(GestureStatus.Started, 0));
                        }
                        else if (e.Event.Action == MotionEventActions.Up)
                        {
                            _effect.OnPanUpdated?.Invoke(this, new PanUpdatedEventArgs(GestureStatus.Completed, 0));
                        }
                        else if (e.Event.Action == MotionEventActions.Cancel)
                        {
                            _effect.OnPanUpdated?.Invoke(this, new PanUpdatedEventArgs(GestureStatus.Canceled, 0));
                        }
                    }
                }
            }
        }
    }
}
