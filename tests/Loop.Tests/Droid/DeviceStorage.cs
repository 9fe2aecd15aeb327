using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace Loop.Tests.Droid
{
    /// <summary>
    /// Gives this test run its own device storage (the app-data folder that the Essentials and
    /// Android stand-ins keep files, preferences and the gallery in), so test runs side by side do
    /// not read each other's files. A folder chosen with LOOP_APP_DATA is kept.
    /// </summary>
    internal static class DeviceStorage
    {
        [ModuleInitializer]
        internal static void UseOwnFolder()
        {
            if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("LOOP_APP_DATA")))
            {
                return;
            }

            var folder = Path.Combine(Path.GetTempPath(), $"loop-device-test-{Environment.ProcessId}");
            Environment.SetEnvironmentVariable("LOOP_APP_DATA", folder);
            AppDomain.CurrentDomain.ProcessExit += (sender, args) =>
            {
                try
                {
                    Directory.Delete(folder, true);
                }
                catch (IOException)
                {
                }
            };
        }
    }
}
