// Stand-in for Xamarin.Essentials (the device API): runtime permissions. This machine has no one to
// ask, so a request is printed and granted.
using System.Linq;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public enum PermissionStatus
    {
        Unknown,
        Denied,
        Disabled,
        Granted,
        Restricted
    }

    public static class Permissions
    {
        public static Task<PermissionStatus> CheckStatusAsync<TPermission>() where TPermission : BasePermission, new() =>
            new TPermission().CheckStatusAsync();

        public static Task<PermissionStatus> RequestAsync<TPermission>() where TPermission : BasePermission, new() =>
            new TPermission().RequestAsync();

        public abstract class BasePermission
        {
            public abstract Task<PermissionStatus> CheckStatusAsync();

            public abstract Task<PermissionStatus> RequestAsync();
        }

        /// <summary>
        /// A permission made of Android permissions; granted ones are remembered in the preferences.
        /// </summary>
        public class BasePlatformPermission : BasePermission
        {
            private const string SharedName = "permissions";

            public virtual (string androidPermission, bool isRuntime)[] RequiredPermissions => new (string, bool)[0];

            /// <summary>
            /// Reads grants saved in Preferences, not the system's as the library does; an empty
            /// list gives Granted.
            /// </summary>
            public override Task<PermissionStatus> CheckStatusAsync() =>
                Task.FromResult(RequiredPermissions.Where(x => x.isRuntime).All(x => Preferences.Get(x.androidPermission, false, SharedName))
                    ? PermissionStatus.Granted
                    : PermissionStatus.Denied);

            /// <summary>
            /// Never prompts and always returns Granted, whereas the library shows the system
            /// prompt and can return Denied.
            /// </summary>
            public override Task<PermissionStatus> RequestAsync()
            {
                foreach (var (androidPermission, isRuntime) in RequiredPermissions.Where(x => x.isRuntime))
                {
                    if (!Preferences.Get(androidPermission, false, SharedName))
                    {
                        AppData.Print($"permission requested: {androidPermission} (granted)");
                        Preferences.Set(androidPermission, true, SharedName);
                    }
                }

                return Task.FromResult(PermissionStatus.Granted);
            }
        }

        public class Camera : BasePlatformPermission
        {
            public override (string androidPermission, bool isRuntime)[] RequiredPermissions =>
                new[] { ("android.permission.CAMERA", true) };
        }

        public class StorageRead : BasePlatformPermission
        {
            public override (string androidPermission, bool isRuntime)[] RequiredPermissions =>
                new[] { ("android.permission.READ_EXTERNAL_STORAGE", true) };
        }
    }
}
