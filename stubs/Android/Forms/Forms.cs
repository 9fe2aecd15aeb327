// Stand-in for Xamarin.Forms.Platform.Android's Forms.Init: sets Xamarin.Forms' platform services
// for this machine (UI thread, timers, ticker, named sizes, system resources), so pages, bindings,
// animations and async continuations work without a device. Tests call it the same way:
// Xamarin.Forms.Forms.Init(Android.App.Application.Context, null).
using System;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public static class Forms
    {
        private static readonly object gate = new object();

        public static bool IsInitialized { get; private set; }

        /// <summary>The context of the activity that called Init last.</summary>
        public static Context Context { get; private set; }

        public static void Init(Context activity, Bundle bundle)
        {
            lock (gate)
            {
                Context = activity ?? global::Android.App.Application.Context;
                if (IsInitialized)
                {
                    return;
                }

                Device.PlatformServices = new Platform.Android.HeadlessPlatformServices();
                Device.Info = new Platform.Android.HeadlessDeviceInfo();
                Device.SetIdiom(TargetIdiom.Phone);
                Device.SetFlowDirection(FlowDirection.LeftToRight);
                DependencyService.Register<ISystemResourcesProvider, Platform.Android.SystemResourcesProvider>();
                Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute), typeof(ExportFontAttribute) });
                IsInitialized = true;
            }
        }
    }
}
