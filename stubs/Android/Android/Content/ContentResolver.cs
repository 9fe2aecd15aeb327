// Stand-in for Android.Content.ContentResolver and ContentUris.
namespace Android.Content
{
    public class ContentResolver : Java.Lang.Object
    {
        internal static readonly ContentResolver Instance = new ContentResolver();
    }
}
