// Stand-in for FFImageLoading.Forms' Android renderer: CachedImage is a plain Image here, so the
// platform start has nothing to register.
namespace FFImageLoading.Forms.Platform
{
    public static class CachedImageRenderer
    {
        public static void Init(bool? enableFastRenderer)
        {
        }
    }
}
