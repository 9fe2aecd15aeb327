/*
 * Sets the Android window background once a Window has been assigned, polling for it until a time
 * limit runs out and skipping the change if it never arrives.
 */
using System.Threading.Tasks;
using Android.Views;
using Loop.App.Services;

namespace Loop.Droid.Services
{
    public class PlatformWindowManager : IPlatformWindowManager
    {
        public Window Window { get; set; }

        public async Task SetDefaultWindowBackgroundAsync()
        {
            const int maxTimeoutMs = 7500;
            const int poolingTimeoutMs = 2500;
            var timeout = maxTimeoutMs;

            // Checks only after each delay, so it always waits at least 2.5 s, and at most three
            // times (7500 to 5000 to 2500 to 0).
            while (timeout > 0)
            {
                await Task.Delay(poolingTimeoutMs);
                timeout -= poolingTimeoutMs;

                if (Window != null)
                    break;
            }

            Window?.SetBackgroundDrawableResource(Android.Resource.Drawable.ScreenBackgroundLight);
        }

        public async Task SetLoadingWindowBackgroundAsync()
        {
            const int maxTimeoutMs = 5000;
            const int poolingTimeoutMs = 500;
            
            // Checks before each delay and returns at once if the Window is already set; it waits
            // at most ten times 500 ms.
            for (var timeout = maxTimeoutMs; timeout > 0; timeout -= poolingTimeoutMs)
            {
                if (Window != null)
                    break;

                await Task.Delay(poolingTimeoutMs);
            }

            Window?.SetBackgroundDrawableResource(Resource.Color.loadingBackground);
        }
    }
}
