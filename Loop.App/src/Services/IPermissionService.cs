/*
 * Declares asynchronous requests for camera, gallery and notification permissions, each returning
 * a bool result.
 */
using System.Threading.Tasks;

namespace Loop.App.Services
{
    public interface IPermissionService
    {
        Task<bool> RequestCameraPermissionAsync();
        Task<bool> RequestGalleryPermissionAsync();
        Task<bool> RequestNotificationPermissionAsync();
    }
}
