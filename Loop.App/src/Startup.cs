/*
 * Builds the generic host that serves as the app's dependency container and returns the App
 * singleton from it. The embedded appsettings.json is first copied to the cache directory, because
 * the JSON configuration provider reads from a file path. Platform-specific registrations run
 * before the shared installers.
 */
using Loop.App;
using Loop.App.IoC;
using Loop.App.Models.Notifications;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using System;
using System.IO;
using System.Reflection;
using Xamarin.Essentials;

namespace Loop.App
{
    public static class Startup
    {
        public static App Init(Action<HostBuilderContext, IServiceCollection> nativeConfigureServices, IPushNotification pushNotification = null)
        {
            // Records the current app version early, before anything reads version history.
            VersionTracking.Track();
            
            var cachePathBase = FileSystem.CacheDirectory;
            // The name resolves to "Loop.App.appsettings.json", the manifest name of the embedded
            // file.
            using (var resource = Assembly.GetExecutingAssembly().GetManifestResourceStream($"{nameof(Loop)}.{nameof(App)}.appsettings.json"))
            {
                // With no resource, nothing is copied, yet AddJsonFile below is not optional, so
                // the file must already exist when the host is built.
                if (resource != null)
                {
                    // File.Create overwrites any copy left from an earlier launch.
                    using (var file = File.Create(Path.Combine(cachePathBase, $"{nameof(Loop)}.{nameof(App)}.appsettings.json")))
                    {
                        resource.CopyTo(file);
                    }
                }
            }
            
            var fullConfig = Path.Combine(cachePathBase, $"{nameof(Loop)}.{nameof(App)}.appsettings.json");
            
            App.ServiceProvider = new HostBuilder()
                .ConfigureHostConfiguration(c =>
                {
                    // The command-line provider sets the host's ContentRoot key to the app data
                    // directory.
                    c.AddCommandLine(new string[] { $"ContentRoot={FileSystem.AppDataDirectory}" });
                    c.AddJsonFile(fullConfig);
                })
                .ConfigureServices((context, services) =>
                {
                    // Native registrations come first, so an installer that registers the same
                    // service later wins single-service resolution.
                    nativeConfigureServices(context, services);

                    HttpServicesInstaller.ConfigureHttpServices(services, context.Configuration);
                    ApplicationServicesInstaller.ConfigureFrameworkServices(services);
                    CoreServicesInstaller.ConfigureCoreServices(services);
                    SocialServicesInstaller.ConfigureSocialServices(services);
                    PremiumServicesInstaller.ConfigurePremiumServices(services);
                    RosterServicesInstaller.ConfigureRosterServices(services);
                    ApplicationServicesInstaller.ConfigureAppServices(services);

                    NavigationRegistration.ConfigureNavigation(services);
                    PresentationComponentsInstaller.ConfigurePresentationComponents(services);
                    QueryHandlersInstaller.ConfigureQueryHandlers(services);
                    CommandHandlersInstaller.ConfigureCommandHandlers(services);

                    // The factory defers construction until the first request, after
                    // ServiceProvider is assigned, which the App constructor reads.
                    services.AddSingleton<App>(sp => new App(pushNotification));
                })
                .Build().Services;

            // This request constructs App.
            return App.ServiceProvider.GetService<App>();
        }
    }
}
