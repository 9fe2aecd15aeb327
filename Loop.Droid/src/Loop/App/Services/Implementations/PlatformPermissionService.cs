/*
 * Provides Android-specific gallery and notification permission requests on top of
 * PermissionService. Each method passes a permission type to CheckAndRequestPermissionAsync and
 * returns true only when the resulting status is Granted. The nested classes declare the exact
 * Android manifest permissions these requests use.
 */
using System.Threading.Tasks;
using Android.OS;
using Xamarin.Essentials;
using static Xamarin.Essentials.Permissions;

namespace Loop.App.Services.Implementations
{
    public sealed class PlatformPermissionService : PermissionService
    {
        public override async Task<bool> RequestGalleryPermissionAsync()
        {
            // On API 33 (Tiramisu) and later, image access uses READ_MEDIA_IMAGES; older versions
            // fall back to the storage read permission.
            PermissionStatus permission = Build.VERSION.SdkInt >= BuildVersionCodes.Tiramisu ? await CheckAndRequestPermissionAsync<ReadMediaImages>() : await CheckAndRequestPermissionAsync<StorageRead>();
            return permission == PermissionStatus.Granted;
        }

        public override async Task<bool> RequestNotificationPermissionAsync()
        {
            var permission = PermissionStatus.Unknown;
            permission = await CheckAndRequestPermissionAsync<PostNotifications>();
            return permission == PermissionStatus.Granted;
        }

        /// <summary>
        /// Marks POST_NOTIFICATIONS as a runtime permission, so it goes through the Android runtime
        /// permission prompt.
        /// </summary>
        private class PostNotifications : BasePlatformPermission
        {
            public override (string androidPermission, bool isRuntime)[] RequiredPermissions =>
                new[] { (Android.Manifest.Permission.PostNotifications, true) };
        }

        /// <summary>
        /// Marks READ_MEDIA_IMAGES as a runtime permission; it is used only on API 33 and later.
        /// </summary>
        private class ReadMediaImages : BasePlatformPermission
        {
            public override (string androidPermission, bool isRuntime)[] RequiredPermissions =>
                new[] { (Android.Manifest.Permission.ReadMediaImages, true) };
        }
    }
}
