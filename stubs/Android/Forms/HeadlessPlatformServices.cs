// Stand-in for the Xamarin.Forms Android platform services: Device.PlatformServices on this
// machine. The main thread is Android.OS.Looper.MainLooper.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    public sealed class HeadlessPlatformServices : IPlatformServices
    {
        private static readonly HttpClient http = new HttpClient();

        public bool IsInvokeRequired => !Looper.MainLooper.IsCurrentThread;

        public string RuntimePlatform => Device.Android;

        /// <summary>
        /// Always Light in this stub, whereas the Android platform services report the device's
        /// light or dark mode.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action) => new Handler(Looper.MainLooper).Post(action);

        public Ticker CreateTicker() => new LooperTicker();

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input))).ToLowerInvariant();

        public string GetMD5Hash(string input) => GetHash(input);

        /// <summary>The sizes, in dp, that the Android platform gives for the named font sizes.</summary>
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
        {
            NamedSize.Micro => 10,
            NamedSize.Small => 14,
            NamedSize.Medium => 17,
            NamedSize.Large => 22,
            NamedSize.Body => 16,
            NamedSize.Caption => 12,
            NamedSize.Header => 96,
            NamedSize.Title => 24,
            NamedSize.Subtitle => 16,
            _ => 14,
        };

        public Color GetNamedColor(string name) => Color.Default;

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            var response = await http.GetAsync(uri, cancellationToken).ConfigureAwait(false);
            if (!response.IsSuccessStatusCode)
            {
                return null;
            }
            return await response.Content.ReadAsStreamAsync(cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// A folder under the app's files stands in for the .NET isolated store that the Android
        /// services open.
        /// </summary>
        public IIsolatedStorageFile GetUserStoreForApplication() => new IsolatedStorageFolder(Path.Combine(global::Android.App.Application.Context.FilesDir.AbsolutePath, ".isolated"));

        /// <summary>
        /// Only writes the link to the console, where Android would start an activity to view it.
        /// </summary>
        public void OpenUriAction(Uri uri) => Console.WriteLine($"[device] open {uri}");

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            var handler = new Handler(Looper.MainLooper);
            void Tick()
            {
                if (callback())
                {
                    handler.PostDelayed(Tick, (long)interval.TotalMilliseconds);
                }
            }
            handler.PostDelayed(Tick, (long)interval.TotalMilliseconds);
        }

        public void QuitApplication() => Environment.Exit(0);

        /// <summary>
        /// Nothing is drawn, so a view's size comes from what it shows: text at its font size (half
        /// an em a character), other views a 44 dp touch target.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            var text = view switch
            {
                Label label => label.FormattedText?.ToString() ?? label.Text,
                Button button => button.Text,
                Entry entry => string.IsNullOrEmpty(entry.Text) ? entry.Placeholder : entry.Text,
                Editor editor => string.IsNullOrEmpty(editor.Text) ? editor.Placeholder : editor.Text,
                _ => null,
            };
            var fontSize = view is IFontElement font && font.FontSize > 0 ? font.FontSize : 14;
            if (text == null)
            {
                return new SizeRequest(new Size(44, 44));
            }
            // For example, ten characters at font size 14 measure 70 wide and 16.8 high; with a
            // width constraint of 50 they wrap to ceil(1.4) = 2 lines, giving 50 by 33.6.
            var lineHeight = fontSize * 1.2;
            var width = text.Length * fontSize * 0.5;
            var lines = 1.0;
            if (!double.IsInfinity(widthConstraint) && widthConstraint > 0 && width > widthConstraint)
            {
                lines = Math.Ceiling(width / widthConstraint);
                width = widthConstraint;
            }
            return new SizeRequest(new Size(width, lines * lineHeight + (view is Button or Entry ? 20 : 0)));
        }

        private sealed class IsolatedStorageFolder : IIsolatedStorageFile
        {
            private readonly string _root;

            public IsolatedStorageFolder(string root)
            {
                _root = root;
                Directory.CreateDirectory(root);
            }

            public Task CreateDirectoryAsync(string path)
            {
                Directory.CreateDirectory(Path.Combine(_root, path));
                return Task.CompletedTask;
            }

            public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Path.Combine(_root, path)));

            public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Path.Combine(_root, path)));

            public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Path.Combine(_root, path))));

            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => OpenFileAsync(path, mode, access, FileShare.Read);

            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share)
                => Task.FromResult<Stream>(new FileStream(Path.Combine(_root, path), mode, access, share));
        }
    }

    /// <summary>A 1080 x 1920 phone at 3x: 360 x 640 in Forms units, portrait.</summary>
    public sealed class HeadlessDeviceInfo : DeviceInfo
    {
        public HeadlessDeviceInfo()
        {
            CurrentOrientation = DeviceOrientation.Portrait;
        }

        public override Size PixelScreenSize => new Size(1080, 1920);

        public override Size ScaledScreenSize => new Size(360, 640);

        public override double ScalingFactor => 3;
    }

    /// <summary>Animation frames about every 16 ms on the main thread, while an animation runs.</summary>
    public sealed class LooperTicker : Ticker
    {
        private Timer _timer;
        private int _queued;

        protected override void EnableTimer()
        {
            _timer ??= new Timer(_ =>
            {
                // A tick posts a frame only when none is already waiting, so a busy main looper
                // drops frames instead of queueing them, whereas the Android ticker follows the
                // display's frames.
                if (Interlocked.Exchange(ref _queued, 1) == 0)
                {
                    Looper.MainLooper.Post(() =>
                    {
                        Volatile.Write(ref _queued, 0);
                        SendSignals();
                    }, counts: false);
                }
            }, null, 0, 16);
        }

        protected override void DisableTimer()
        {
            _timer?.Dispose();
            _timer = null;
        }
    }

    /// <summary>The styles that Device.Styles names, as the Android platform's text appearances give them.</summary>
    public sealed class SystemResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            Style Text(double size, FontAttributes attributes = FontAttributes.None) => new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.FontSizeProperty, Value = size },
                    new Setter { Property = Label.FontAttributesProperty, Value = attributes },
                },
            };
            return new ResourceDictionary
            {
                [Device.Styles.TitleStyleKey] = Text(24, FontAttributes.Bold),
                [Device.Styles.SubtitleStyleKey] = Text(16),
                [Device.Styles.BodyStyleKey] = Text(14),
                [Device.Styles.CaptionStyleKey] = Text(12),
                [Device.Styles.ListItemTextStyleKey] = Text(16),
                [Device.Styles.ListItemDetailTextStyleKey] = Text(14),
            };
        }
    }
}
