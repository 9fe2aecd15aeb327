// Stand-in for Android.Util: display metrics and dimension conversion.
namespace Android.Util
{
    public enum ComplexUnitType
    {
        Px = 0,
        Dip = 1,
        Sp = 2,
        Pt = 3,
    }

    public interface IAttributeSet
    {
    }

    public class DisplayMetrics : Java.Lang.Object
    {
        public float Density { get; set; }

        public float ScaledDensity { get; set; }

        public int WidthPixels { get; set; }

        public int HeightPixels { get; set; }

        public int DensityDpi { get; set; }
    }

    public static class TypedValue
    {
        /// <summary>
        /// Points scale by DensityDpi here, whereas Android uses the metrics' Xdpi.
        /// </summary>
        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics) => unit switch
        {
            ComplexUnitType.Dip => value * metrics.Density,
            ComplexUnitType.Sp => value * metrics.ScaledDensity,
            ComplexUnitType.Pt => value * metrics.DensityDpi / 72f,
            _ => value,
        };
    }
}
