// Stand-in for Android.Resource and Android.Manifest: the platform's own resource ids and
// permission names.
namespace Android
{
    public sealed class Resource
    {
        public sealed class Attribute
        {
            public const int TextViewStyle = 16842884;
        }

        public sealed class Drawable
        {
            public const int ScreenBackgroundLight = 17301656;
        }
    }

    public sealed class Manifest
    {
        public sealed class Permission
        {
            public const string PostNotifications = "android.permission.POST_NOTIFICATIONS";
            public const string ReadMediaImages = "android.permission.READ_MEDIA_IMAGES";
            public const string ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE";
            public const string Camera = "android.permission.CAMERA";
        }
    }
}
