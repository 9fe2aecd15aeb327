// Stand-in for the native Alsato SDK (sdk.alsato.io) that Sdk.BriveRen binds: analytics sessions,
// events and in-app guides. There is no Alsato backend here, so what the SDK would send is
// printed; the Forms bridge and the init callback are called back through JNI, as the Java SDK does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Content;
using Android.Runtime;

namespace Sdk.BriveRen
{
    public static class NativeAlsato
    {
        private static IJavaObject bridge;
        private static bool debug;

        public static string DeviceId
        {
            get
            {
                var file = Path.Combine(Android.App.Application.Context.FilesDir.AbsolutePath, "alsato-device-id");
                if (!File.Exists(file))
                {
                    File.WriteAllText(file, Guid.NewGuid().ToString());
                }
                return File.ReadAllText(file);
            }
        }

        public static string VisitorId { get; private set; }

        public static string AccountId { get; private set; }

        public static string AppKey { get; private set; }

        public static void Setup(Context context, string appKey, AlsatoOptions options, IJavaObject phasesCallback)
        {
            AppKey = appKey;
            bridge = options?.AdditionalOptions.GetValueOrDefault("xamarinBridge") as IJavaObject;
            Send("setup", $"environment={options?.EnvironmentName} framework={options?.AdditionalOptions.GetValueOrDefault("framework")} {options?.AdditionalOptions.GetValueOrDefault("frameworkVersion")}");
            if (phasesCallback != null)
            {
                Call(phasesCallback, "onInitComplete", "()V");
            }
        }

        public static void StartSession(string visitorId, string accountId, IDictionary<string, Java.Lang.Object> visitorData, IDictionary<string, Java.Lang.Object> accountData)
        {
            VisitorId = visitorId;
            AccountId = accountId;
            Send("start session", $"visitor={visitorId} account={accountId}{Text(visitorData)}{Text(accountData)}");
        }

        public static void EndSession()
        {
            Send("end session", $"visitor={VisitorId}");
            VisitorId = null;
            AccountId = null;
        }

        public static void SetVisitorData(IDictionary<string, Java.Lang.Object> data) => Send("visitor data", Text(data));

        public static void SetAccountData(IDictionary<string, Java.Lang.Object> data) => Send("account data", Text(data));

        public static void SetDebugMode(bool enabled) => debug = enabled;

        public static void Track(string eventName, IDictionary<string, Java.Lang.Object> properties) => Send("track", eventName + Text(properties));

        public static void SendClickAnalytic(Android.Views.View view) => Send("click", view?.GetType().Name);

        public static void PauseGuides(bool dismissGuides) => Send("guides paused", dismissGuides ? "dismissed" : string.Empty);

        public static void ResumeGuides() => Send("guides resumed", string.Empty);

        public static void DismissVisibleGuides() => Send("guides dismissed", string.Empty);

        /// <summary>The SDK asks the Forms bridge which screen is showing, to match guides to it.</summary>
        public static void ScreenContentChanged()
        {
            var screen = bridge == null ? null : JNIEnv.GetString(JNIEnv.CallObjectMethod(bridge.Handle, JNIEnv.GetMethodID(IntPtr.Zero, "getScreenId", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
            Send("screen", screen);
        }

        private static void Call(IJavaObject target, string name, string signature) => JNIEnv.CallVoidMethod(target.Handle, JNIEnv.GetMethodID(IntPtr.Zero, name, signature));

        private static string Text(IDictionary<string, Java.Lang.Object> values)
            => values == null || values.Count == 0 ? string.Empty : " {" + string.Join(", ", values.Select(p => $"{p.Key}={p.Value}")) + "}";

        private static void Send(string what, string details)
        {
            if (AppKey != null || debug)
            {
                Console.WriteLine($"[alsato] {what} {details}".TrimEnd());
            }
        }

        public class AlsatoOptions : Java.Lang.Object
        {
            internal string EnvironmentName { get; set; }

            internal Dictionary<string, Java.Lang.Object> AdditionalOptions { get; } = new Dictionary<string, Java.Lang.Object>();

            internal bool AutoSessionEndDetection { get; set; }

            internal bool ExcludeHiddenElementsWhileScanning { get; set; }

            /// <summary>The frameworks the SDK knows (a Java enum).</summary>
            public sealed class Framework : Java.Lang.Object
            {
                private readonly string _name;

                private Framework(string name) => _name = name;

                public static Framework Native { get; } = new Framework("NATIVE");

                public static Framework XamarinForms { get; } = new Framework("XAMARIN_FORMS");

                public override string ToString() => _name;
            }

            public class Builder : Java.Lang.Object
            {
                private readonly AlsatoOptions _options = new AlsatoOptions();

                public Builder SetAdditionalOptions(IDictionary<string, Java.Lang.Object> options)
                {
                    foreach (var option in options)
                    {
                        _options.AdditionalOptions[option.Key] = option.Value;
                    }
                    return this;
                }

                public Builder SetEnvironmentName(string environment)
                {
                    _options.EnvironmentName = environment;
                    return this;
                }

                public Builder SetEnableAutoSessionEndDetection(bool enabled)
                {
                    _options.AutoSessionEndDetection = enabled;
                    return this;
                }

                public Builder SetExcludeHiddenElementsWhileScanning(bool exclude)
                {
                    _options.ExcludeHiddenElementsWhileScanning = exclude;
                    return this;
                }

                public AlsatoOptions Build() => _options;
            }
        }
    }

    /// <summary>The Java side of sdk.alsato.io.sdk.xamarin.XamarinAddAlsatoTouchDelegate.</summary>
    [JavaClass("sdk/alsato/io/sdk/xamarin/XamarinAddAlsatoTouchDelegate")]
    internal sealed class JavaXamarinAddAlsatoTouchDelegate
    {
        [Register("addAlsatoDelegate", "(Landroid/view/View;)V", "")]
        public static void AddAlsatoDelegate(Android.Views.View view)
        {
            if (view != null)
            {
                view.Click += (sender, args) => NativeAlsato.SendClickAnalytic(view);
            }
        }
    }

    /// <summary>The Java side of sdk.alsato.io.sdk.xamarin.XamarinFlyoutPageListener.</summary>
    [JavaClass("sdk/alsato/io/sdk/xamarin/XamarinFlyoutPageListener")]
    internal sealed class JavaXamarinFlyoutPageListener
    {
        [Register("onDrawerOpen", "()V", "")]
        public void OnDrawerOpen() => NativeAlsato.PauseGuides(true);

        [Register("onDrawerClosed", "()V", "")]
        public void OnDrawerClosed()
        {
            NativeAlsato.ResumeGuides();
            NativeAlsato.ScreenContentChanged();
        }
    }
}
