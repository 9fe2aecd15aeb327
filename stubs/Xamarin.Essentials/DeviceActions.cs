// Stand-in for Xamarin.Essentials (the device API): actions that hand over to another app or to the
// phone's hardware. This machine has neither, so each prints what it was asked to do.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Launcher
    {
        public static Task<bool> CanOpenAsync(string uri) => CanOpenAsync(new Uri(uri));

        /// <summary>
        /// Any absolute URI counts as openable here, whereas the library asks the platform whether
        /// some installed app can handle it.
        /// </summary>
        public static Task<bool> CanOpenAsync(Uri uri) => Task.FromResult(uri.IsAbsoluteUri);

        public static Task OpenAsync(string uri) => OpenAsync(new Uri(uri));

        public static Task OpenAsync(Uri uri)
        {
            AppData.Print($"open {uri}");
            return Task.CompletedTask;
        }

        public static Task OpenAsync(OpenFileRequest request)
        {
            AppData.Print($"open file {request.File?.FullPath} ({request.Title})");
            return Task.CompletedTask;
        }

        public static Task<bool> TryOpenAsync(string uri) => TryOpenAsync(new Uri(uri));

        public static async Task<bool> TryOpenAsync(Uri uri)
        {
            if (!await CanOpenAsync(uri))
            {
                return false;
            }

            await OpenAsync(uri);
            return true;
        }
    }

    public class ShareTextRequest
    {
        public string Text { get; set; }

        public string Title { get; set; }

        public string Subject { get; set; }

        public string Uri { get; set; }
    }

    public class ShareFileRequest
    {
        public string Title { get; set; }

        public FileBase File { get; set; }
    }

    public class ShareMultipleFilesRequest
    {
        public string Title { get; set; }

        public List<FileBase> Files { get; set; } = new List<FileBase>();
    }

    public static class Share
    {
        public static Task RequestAsync(string text) => RequestAsync(new ShareTextRequest { Text = text });

        public static Task RequestAsync(string text, string title) => RequestAsync(new ShareTextRequest { Text = text, Title = title });

        public static Task RequestAsync(ShareTextRequest request)
        {
            AppData.Print($"share \"{request.Title}\": {request.Subject} {request.Text} {request.Uri}".TrimEnd());
            return Task.CompletedTask;
        }

        public static Task RequestAsync(ShareFileRequest request)
        {
            AppData.Print($"share \"{request.Title}\": file {request.File?.FullPath}");
            return Task.CompletedTask;
        }

        public static Task RequestAsync(ShareMultipleFilesRequest request)
        {
            AppData.Print($"share \"{request.Title}\": files {string.Join(", ", request.Files.Select(x => x.FullPath))}");
            return Task.CompletedTask;
        }
    }

    public class MapLaunchOptions
    {
        public string Name { get; set; }
    }

    public static class Map
    {
        public static Task OpenAsync(Location location) => OpenAsync(location, new MapLaunchOptions());

        public static Task OpenAsync(Location location, MapLaunchOptions options) => Open($"{location.Latitude},{location.Longitude}", options);

        public static Task OpenAsync(double latitude, double longitude) => OpenAsync(new Location(latitude, longitude));

        public static Task OpenAsync(double latitude, double longitude, MapLaunchOptions options) => OpenAsync(new Location(latitude, longitude), options);

        public static Task OpenAsync(Placemark placemark) => OpenAsync(placemark, new MapLaunchOptions());

        public static Task OpenAsync(Placemark placemark, MapLaunchOptions options) =>
            Open(string.Join(", ", new[] { placemark.Thoroughfare, placemark.Locality, placemark.PostalCode, placemark.CountryName }.Where(x => !string.IsNullOrEmpty(x))), options);

        private static Task Open(string place, MapLaunchOptions options)
        {
            AppData.Print($"map {place} {options?.Name}".TrimEnd());
            return Task.CompletedTask;
        }
    }

    public static class PhoneDialer
    {
        public static void Open(string number) => AppData.Print($"dial {number}");
    }

    public class SmsMessage
    {
        public SmsMessage()
        {
        }

        public SmsMessage(string body, IEnumerable<string> recipients)
        {
            Body = body;
            Recipients = recipients?.ToList() ?? new List<string>();
        }

        public string Body { get; set; }

        public List<string> Recipients { get; set; } = new List<string>();
    }

    public static class Sms
    {
        public static Task ComposeAsync() => ComposeAsync(new SmsMessage());

        public static Task ComposeAsync(SmsMessage message)
        {
            AppData.Print($"sms to {string.Join(", ", message?.Recipients ?? new List<string>())}: {message?.Body}");
            return Task.CompletedTask;
        }
    }

    public static class Clipboard
    {
        public static Task SetTextAsync(string text)
        {
            // The text is only printed and kept nowhere, unlike the library, which puts it on the
            // system clipboard.
            AppData.Print($"copy \"{text}\"");
            return Task.CompletedTask;
        }
    }

    public static class Flashlight
    {
        public static Task TurnOnAsync()
        {
            AppData.Print("flashlight on");
            return Task.CompletedTask;
        }

        public static Task TurnOffAsync()
        {
            AppData.Print("flashlight off");
            return Task.CompletedTask;
        }
    }

    public enum HapticFeedbackType
    {
        Click,
        LongPress
    }

    public static class HapticFeedback
    {
        public static void Perform(HapticFeedbackType type) => AppData.Print($"haptic {type}");
    }

    public static class Vibration
    {
        public static void Vibrate() => Vibrate(TimeSpan.FromMilliseconds(500));

        public static void Vibrate(double duration) => Vibrate(TimeSpan.FromMilliseconds(duration));

        public static void Vibrate(TimeSpan duration) => AppData.Print($"vibrate {duration.TotalMilliseconds} ms");

        public static void Cancel() => AppData.Print("vibrate off");
    }

    public class Locale
    {
        public Locale(string language, string country, string name, string id)
        {
            Language = language;
            Country = country;
            Name = name;
            Id = id;
        }

        public string Language { get; }

        public string Country { get; }

        public string Name { get; }

        public string Id { get; }
    }

    public class SpeechOptions
    {
        public Locale Locale { get; set; }

        public float? Pitch { get; set; }

        public float? Volume { get; set; }
    }

    public static class TextToSpeech
    {
        /// <summary>
        /// Always the one British English locale, whereas the library lists the voices installed on
        /// the device.
        /// </summary>
        public static Task<IEnumerable<Locale>> GetLocalesAsync() =>
            Task.FromResult<IEnumerable<Locale>>(new[] { new Locale("en", "GB", "English (United Kingdom)", "en-GB") });

        public static Task SpeakAsync(string text, CancellationToken cancelToken = default) => SpeakAsync(text, null, cancelToken);

        /// <summary>
        /// Options and the token are ignored and the task is already complete, while the library's
        /// task ends when speaking ends or is cancelled.
        /// </summary>
        public static Task SpeakAsync(string text, SpeechOptions options, CancellationToken cancelToken = default)
        {
            AppData.Print($"say \"{text}\"");
            return Task.CompletedTask;
        }
    }

    public class ScreenshotResult
    {
    }

    public static class Screenshot
    {
        /// <summary>
        /// Capture is always refused and CaptureAsync always throws, whereas the library can
        /// capture the screen on Android and iOS.
        /// </summary>
        public static bool IsCaptureSupported => false;

        public static Task<ScreenshotResult> CaptureAsync() =>
            throw new FeatureNotSupportedException("This machine has no screen to capture.");
    }
}
