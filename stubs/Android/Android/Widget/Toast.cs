// Stand-in for Android.Widget.Toast: shown on the text screen for its length of time.
using System;
using Android.Content;
using Android.Views;

namespace Android.Widget
{
    public enum ToastLength
    {
        Short = 0,
        Long = 1,
    }

    public class Toast : Java.Lang.Object
    {
        private readonly string _text;
        private readonly ToastLength _duration;

        private Toast(string text, ToastLength duration)
        {
            _text = text;
            _duration = duration;
        }

        /// <summary>Android 11 and later give text toasts no custom view.</summary>
        public View View => null;

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text, duration);

        public void Show() => Xamarin.Forms.Platform.Android.Screen.ShowToast(_text, TimeSpan.FromSeconds(_duration == ToastLength.Long ? 3.5 : 2));
    }
}
