using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.OS;
using Loop.App.IoC;
using Loop.Droid;
using Loop.Framework.Core.Navigation;
using Microsoft.Extensions.DependencyInjection;
using Xamarin.Essentials;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace Loop.Tests.Start
{
    /// <summary>
    /// The start as the launcher runs it: SplashActivity, MainActivity, Startup.Init with the
    /// Android services, App, and the first screen AppNavigator chooses, with no user signed in.
    /// </summary>
    public class StartTests
    {
        private static readonly Lazy<(string Screen, List<Type> Registered)> Started = new Lazy<(string, List<Type>)>(() =>
        {
            // The route map is the process's own: the app's routes are taken out again afterwards,
            // so the other tests' hosts register their own screens under them.
            var routes = (IDictionary<string, KeyValuePair<Type, Type>>)typeof(NavigationRegistry)
                .GetField("NavigationMap", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var before = routes.ToList();
            try
            {
                Preferences.Clear("user_context_settings");
                ActivityHost.Launch(typeof(MainActivity).Assembly, new KeyValuePair<string, string>[0]);
                var screen = new StringWriter();
                Screen.Run(new StringReader("quit"), screen);
                ActivityHost.Top.Finish();

                var registered = new ServiceCollection();
                NavigationRegistration.ConfigureNavigation(registered);
                PresentationComponentsInstaller.ConfigurePresentationComponents(registered);
                return (screen.ToString(), registered.Select(x => x.ServiceType).Distinct().ToList());
            }
            finally
            {
                routes.Clear();
                before.ForEach(routes.Add);
            }
        });

        [Fact]
        public void TheLauncherOpensTheSignInScreen()
        {
            Assert.Contains("== NavigationPage > AuthenticationPage ==", Started.Value.Screen);
            Assert.Contains("[Sign in]", Started.Value.Screen);
        }

        [Fact]
        public void StartupsContainerCreatesEveryRegisteredScreenAndViewModel()
        {
            var failures = new List<string>();
            foreach (var type in Started.Value.Registered)
            {
                try
                {
                    Looper.MainLooper.Run(() => Loop.App.App.ServiceProvider.GetRequiredService(type));
                }
                catch (Exception e)
                {
                    failures.Add($"{type.Name}: {e.GetBaseException().Message}");
                }
            }

            Assert.True(failures.Count == 0, string.Join(Environment.NewLine, failures));
        }
    }
}
