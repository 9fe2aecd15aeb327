using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.OS;
using Loop.App.IoC;
using Loop.Droid;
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
        private static readonly Lazy<string> FirstScreen = new Lazy<string>(() =>
        {
            Preferences.Clear("user_context_settings");
            ActivityHost.Launch(typeof(MainActivity).Assembly, new KeyValuePair<string, string>[0]);
            var screen = new StringWriter();
            Screen.Run(new StringReader("quit"), screen);
            return screen.ToString();
        });

        [Fact]
        public void TheLauncherOpensTheSignInScreen()
        {
            Assert.Contains("== NavigationPage > AuthenticationPage ==", FirstScreen.Value);
            Assert.Contains("[Sign in]", FirstScreen.Value);
        }

        [Fact]
        public void StartupsContainerCreatesEveryRegisteredScreenAndViewModel()
        {
            _ = FirstScreen.Value;
            var registered = new ServiceCollection();
            NavigationRegistration.ConfigureNavigation(registered);
            PresentationComponentsInstaller.ConfigurePresentationComponents(registered);

            var failures = new List<string>();
            foreach (var type in registered.Select(x => x.ServiceType).Distinct())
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
