// Stand-in for Android.Views' touch events, animations and the soft keyboard's input method manager.
namespace Android.Views
{
    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2,
        Cancel = 3,
    }

    public class MotionEvent : Java.Lang.Object
    {
        private readonly float _x;
        private readonly float _y;

        /// <summary>
        /// Android has no public constructor for this; its events come from MotionEvent.Obtain.
        /// </summary>
        public MotionEvent(MotionEventActions action, float x, float y, float rawX, float rawY)
        {
            Action = action;
            _x = x;
            _y = y;
            RawX = rawX;
            RawY = rawY;
        }

        public MotionEventActions Action { get; }

        public MotionEventActions ActionMasked => Action;

        public float RawX { get; }

        public float RawY { get; }

        public float GetX() => _x;

        public float GetY() => _y;
    }
}

namespace Android.Views.Animations
{
    public class Animation : Java.Lang.Object
    {
        public long Duration { get; set; }

        public IInterpolator Interpolator { get; set; }
    }

    public class AlphaAnimation : Animation
    {
        public AlphaAnimation(float fromAlpha, float toAlpha)
        {
            FromAlpha = fromAlpha;
            ToAlpha = toAlpha;
        }

        public float FromAlpha { get; }

        public float ToAlpha { get; }
    }

    public interface IInterpolator
    {
    }

    public class DecelerateInterpolator : Java.Lang.Object, IInterpolator
    {
    }

    public class AccelerateInterpolator : Java.Lang.Object, IInterpolator
    {
    }
}

namespace Android.Views.InputMethods
{
    public enum HideSoftInputFlags
    {
        None = 0,
        ImplicitOnly = 1,
        NotAlways = 2,
    }

    /// <summary>The soft keyboard: shown when a text field takes focus, hidden on request.</summary>
    public class InputMethodManager : Java.Lang.Object
    {
        public bool IsKeyboardShown { get; private set; }

        /// <summary>
        /// The token and flags are ignored here, so any call hides the keyboard; Android hides it
        /// only for the window now taking input.
        /// </summary>
        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags)
        {
            var wasShown = IsKeyboardShown;
            IsKeyboardShown = false;
            return wasShown;
        }

        public void ShowSoftInput(View view) => IsKeyboardShown = true;
    }
}
