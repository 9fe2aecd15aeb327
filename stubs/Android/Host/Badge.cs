// Stand-in for ShortcutBadger (ME.Leolin.Shortcutbadger): the count on the app's launcher icon,
// printed when it changes.
using System;
using Android.Content;

namespace ME.Leolin.Shortcutbadger
{
    public static class ShortcutBadger
    {
        public static int Count { get; private set; }

        public static bool ApplyCount(Context context, int badgeCount)
        {
            if (badgeCount != Count)
            {
                Count = badgeCount;
                Console.WriteLine($"[device] app icon badge: {badgeCount}");
            }
            return true;
        }
    }
}
