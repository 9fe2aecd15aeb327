/*
 * Hides the soft keyboard for the current Xamarin.Essentials activity and clears focus from its
 * window, doing nothing when there is no activity or no input method manager.
 */
using Android.App;
using Android.Content;
using Android.Views.InputMethods;
using Loop.App.Services;

namespace Loop.Droid.Services
{
    public class KeyboardService : IKeyboardService
    {
        public void HideKeyboard()
        {
            var activity = Xamarin.Essentials.Platform.CurrentActivity;

            if (!(activity?.GetSystemService(Context.InputMethodService) is InputMethodManager inputMethodManager))
                return;

            var token = activity?.CurrentFocus?.WindowToken;

            inputMethodManager.HideSoftInputFromWindow(token, HideSoftInputFlags.None);
            activity?.Window?.DecorView?.ClearFocus();
        }
    }
}
