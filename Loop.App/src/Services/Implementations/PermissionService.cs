using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Loop.App.Services.Implementations
{
    /// <summary>
    /// The runtime permissions the app asks for: each is checked, and requested when not yet
    /// granted. The platform says which permissions the gallery and notifications need.
    /// </summary>
    public abstract class PermissionService : IPermissionService
    {
        public async Task<bool> RequestCameraPermissionAsync() =>
            await CheckAndRequestPermissionAsync<Permissions.Camera>() == PermissionStatus.Granted;

        public abstract Task<bool> RequestGalleryPermissionAsync();

        public abstract Task<bool> RequestNotificationPermissionAsync();

        protected async Task<PermissionStatus> CheckAndRequestPermissionAsync<TPermission>() where TPermission : Permissions.BasePermission, new()
        {
            var status = await Permissions.CheckStatusAsync<TPermission>();
            return status == PermissionStatus.Granted ? status : await Permissions.RequestAsync<TPermission>();
        }
    }
}
