// Stand-in for Android.Content.Res: the device's display metrics and color state lists.
namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        public static Resources System { get; } = new Resources();

        /// <summary>A 1080 x 1920 phone at 3x density (360 x 640 dp).</summary>
        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics { Density = 3f, ScaledDensity = 3f, WidthPixels = 1080, HeightPixels = 1920, DensityDpi = 480 };
    }

    public class ColorStateList : Java.Lang.Object
    {
        public ColorStateList(int[][] states, int[] colors)
        {
            States = states;
            Colors = colors;
        }

        public int[][] States { get; }

        public int[] Colors { get; }
    }
}
