// Stand-in for Xamarin.Essentials (the device API): the folder that holds the app's data on this
// machine. LOOP_APP_DATA chooses it; the default is "loop-device" in the temporary folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace Xamarin.Essentials
{
    internal static class AppData
    {
        public static string Root => Ensure(Environment.GetEnvironmentVariable("LOOP_APP_DATA") is string root && root.Length > 0
            ? root
            : Path.Combine(Path.GetTempPath(), "loop-device"));

        public static string Ensure(string path)
        {
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// Reads a string map kept as a JSON file under the app-data folder, changes it and writes
        /// it back; one lock serialises every store.
        /// </summary>
        public static T Update<T>(string fileName, Func<Dictionary<string, string>, T> change)
        {
            lock (typeof(AppData))
            {
                var path = Path.Combine(Root, fileName);
                var values = File.Exists(path)
                    ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path))
                    : new Dictionary<string, string>();
                var before = JsonSerializer.Serialize(values);
                var result = change(values);
                var after = JsonSerializer.Serialize(values);
                if (after != before)
                {
                    File.WriteAllText(path, after);
                }

                return result;
            }
        }

        /// <summary>
        /// Prints a device action that this machine cannot carry out, so a tester sees what was
        /// asked.
        /// </summary>
        public static void Print(string action)
        {
            Console.WriteLine($"[device] {action}");
        }
    }

    public class FeatureNotSupportedException : NotSupportedException
    {
        public FeatureNotSupportedException(string message) : base(message)
        {
        }
    }
}
