// Stand-in for Xamarin.Essentials (the device API): the file and media pickers. No one picks on this
// machine: a picker answers with the file(s) named in LOOP_PICK_FILE (several separated by the path
// separator), set by the host from its command line, or with nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public class PickOptions
    {
        public string PickerTitle { get; set; }
    }

    public class MediaPickerOptions
    {
        public string Title { get; set; }
    }

    public static class FilePicker
    {
        public static Task<FileResult> PickAsync(PickOptions options = null) =>
            Task.FromResult(Picked(options?.PickerTitle).FirstOrDefault());

        public static Task<IEnumerable<FileResult>> PickMultipleAsync(PickOptions options = null)
        {
            var files = Picked(options?.PickerTitle).ToList();
            return Task.FromResult<IEnumerable<FileResult>>(files.Count == 0 ? null : files);
        }

        internal static IEnumerable<FileResult> Picked(string what)
        {
            var paths = (Environment.GetEnvironmentVariable("LOOP_PICK_FILE") ?? string.Empty)
                .Split(new[] { Path.PathSeparator }, StringSplitOptions.RemoveEmptyEntries)
                .Where(File.Exists)
                .ToList();
            AppData.Print($"pick{(string.IsNullOrEmpty(what) ? string.Empty : " " + what)}: {(paths.Count == 0 ? "nothing" : string.Join(", ", paths))}");
            return paths.Select(x => new FileResult(x));
        }
    }

    public static class MediaPicker
    {
        /// <summary>
        /// The camera hands over the same file a picker would.
        /// </summary>
        public static bool IsCaptureSupported => true;

        public static Task<FileResult> PickPhotoAsync(MediaPickerOptions options = null) => Pick("photo", options);

        public static Task<FileResult> CapturePhotoAsync(MediaPickerOptions options = null) => Pick("photo from the camera", options);

        public static Task<FileResult> PickVideoAsync(MediaPickerOptions options = null) => Pick("video", options);

        public static Task<FileResult> CaptureVideoAsync(MediaPickerOptions options = null) => Pick("video from the camera", options);

        private static Task<FileResult> Pick(string what, MediaPickerOptions options) =>
            Task.FromResult(FilePicker.Picked($"{what} {options?.Title}".TrimEnd()).FirstOrDefault());
    }
}
