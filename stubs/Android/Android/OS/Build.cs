// Stand-in for Android.OS.Build: the device runs Android 13 (API 33).
namespace Android.OS
{
    public enum BuildVersionCodes
    {
        M = 23,
        N = 24,
        O = 26,
        P = 28,
        Q = 29,
        R = 30,
        S = 31,
        Tiramisu = 33,
    }

    public static class Build
    {
        public static class VERSION
        {
            /// <summary>
            /// Fixed at API 33 here; a device reports its own.
            /// </summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.Tiramisu;

            public static string Release => "13";
        }

        public static string Manufacturer => "Headless";

        public static string Model => "Text screen";
    }
}
