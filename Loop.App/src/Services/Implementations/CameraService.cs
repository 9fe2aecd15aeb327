/*
 * Asks for the camera permission, captures one photo with MediaPicker and copies it fully into
 * memory as a MediaAsset inside a CaptureMediaAsset. Each outcome comes back as a result rather
 * than a thrown exception: a denied permission and any exception become the result's error, and a
 * cancelled capture gives a null asset.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Loop.Core.Social.Media;
using Xamarin.Essentials;

namespace Loop.App.Services.Implementations
{
    /// <summary>
    /// Takes a photo with the device's camera, after asking for the camera permission.
    /// </summary>
    public class CameraService : ICameraService
    {
        private readonly IPermissionService _permissionService;

        public CameraService(IPermissionService permissionService)
        {
            _permissionService = permissionService;
        }

        public async Task<CaptureMediaAsset> CapturePhotoAsync()
        {
            try
            {
                // The permission is checked before MediaPicker is opened; a denial is returned as
                // an UnauthorizedAccessException, not thrown.
                if (!await _permissionService.RequestCameraPermissionAsync())
                {
                    return new CaptureMediaAsset(new UnauthorizedAccessException("Camera permission denied"));
                }

                var photo = await MediaPicker.CapturePhotoAsync();
                if (photo == null)
                {
                    // The user closed the camera without a photo; the cast selects the MediaAsset
                    // constructor rather than the Exception one.
                    return new CaptureMediaAsset((MediaAsset)null);
                }

                // The bytes are copied out before both streams are disposed, so the asset stays
                // usable afterwards. Size is the byte count; for example, a 2 MB photo gives
                // 2097152.
                using var stream = await photo.OpenReadAsync();
                using var memory = new MemoryStream();
                await stream.CopyToAsync(memory);

                return new CaptureMediaAsset(new MediaAsset
                {
                    Name = photo.FileName,
                    Path = photo.FullPath,
                    ContentType = photo.ContentType,
                    Bytes = memory.ToArray(),
                    Size = memory.Length,
                    IsCapturedMedia = true
                });
            }
            catch (Exception ex)
            {
                return new CaptureMediaAsset(ex);
            }
        }
    }
}
