/*
 * Every registration is a singleton, so each interface resolves to one shared object for the
 * container's lifetime. Two classes, PopupPageBehaviorFactory and MainThreadImplementation, are
 * registered once as concrete types, and their interfaces resolve through factories to that same
 * object. The popup library's navigation comes from its static PopupNavigation.Instance instead of
 * being built by the container. Install must run before the service provider is built.
 */
using Loop.Framework.Behaviors.Navigation;
using Loop.Framework.Core.Events;
using Loop.Framework.Core.Navigation;
using Loop.Framework.Essentials;
using Loop.Framework.Essentials.Implementations;
using Loop.Framework.Popups;
using Microsoft.Extensions.DependencyInjection;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Services;
using CoreMainThread = Loop.Framework.Core.Threading.IMainThread;

namespace Loop.Framework.Ioc
{
    /// <summary>
    /// Registers the framework's services: navigation, popup navigation, the page behaviour
    /// factory, the event aggregator, the main thread and the device services.
    /// </summary>
    public class ServiceInstaller
    {
        public void Install(IServiceCollection services)
        {
            // INavigationService gets its own PageNavigationService, not the popup-aware service
            // registered under IPopupNavigationService, so resolving each interface gives a
            // different object.
            services.AddSingleton<INavigationService, PageNavigationService>();
            // Taken from the library's static instance instead of constructed, so code that
            // resolves IPopupNavigation and code that uses PopupNavigation.Instance share one
            // popup stack.
            services.AddSingleton<IPopupNavigation>(_ => PopupNavigation.Instance);
            services.AddSingleton<IPopupNavigationService, PopupPageNavigationService>();
            // Registered once as the concrete type; the two interface registrations below resolve
            // it with GetRequiredService, so all three share one factory. Mapping each interface
            // straight to the type would create a separate instance for each interface.
            services.AddSingleton<PopupPageBehaviorFactory>();
            services.AddSingleton<IPopupPageBehaviorFactory>(sp => sp.GetRequiredService<PopupPageBehaviorFactory>());
            services.AddSingleton<IPageBehaviorFactory>(sp => sp.GetRequiredService<PopupPageBehaviorFactory>());
            services.AddSingleton<IEventAggregator, EventAggregator>();

            services.AddSingleton<MainThreadImplementation>();
            // Same forwarding pattern as the behaviour factory; the CoreMainThread alias is needed
            // because the Core.Threading and Essentials interfaces are both named IMainThread.
            services.AddSingleton<CoreMainThread>(sp => sp.GetRequiredService<MainThreadImplementation>());
            services.AddSingleton<IMainThread>(sp => sp.GetRequiredService<MainThreadImplementation>());

            // The device services below are plain one-to-one singleton mappings.
            services.AddSingleton<IFilePicker, FilePickerImplementation>();
            services.AddSingleton<IFileSystem, FileSystemImplementation>();
            services.AddSingleton<IFlashlight, FlashlightImplementation>();
            services.AddSingleton<IGeocoding, GeocodingImplementation>();
            services.AddSingleton<IGeolocation, GeolocationImplementation>();
            services.AddSingleton<IGyroscope, GyroscopeImplementation>();
            services.AddSingleton<IHapticFeedback, HapticFeedbackImplementation>();
            services.AddSingleton<ILauncher, LauncherImplementation>();
            services.AddSingleton<IMagnetometer, MagnetometerImplementation>();
            services.AddSingleton<IMap, MapImplementation>();
            services.AddSingleton<IMediaPicker, MediaPickerImplementation>();
            services.AddSingleton<IOrientationSensor, OrientationSensorImplementation>();
            services.AddSingleton<IPhoneDialer, PhoneDialerImplementation>();
            services.AddSingleton<IPreferences, PreferencesImplementation>();
            services.AddSingleton<IScreenshot, ScreenshotImplementation>();
            services.AddSingleton<ISecureStorage, SecureStorageImplementation>();
            services.AddSingleton<IShare, ShareImplementation>();
            services.AddSingleton<ISms, SmsImplementation>();
            services.AddSingleton<ITextToSpeech, TextToSpeechImplementation>();
            services.AddSingleton<IVersionTracking, VersionTrackingImplementation>();
            services.AddSingleton<IVibration, VibrationImplementation>();
        }
    }
}
