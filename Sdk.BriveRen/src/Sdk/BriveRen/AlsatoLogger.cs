using System;

namespace Sdk.BriveRen
{
    /// <summary>
    /// The binding's own log: written to the console only while debug mode (Alsato.SetDebugMode)
    /// has enabled it.
    /// </summary>
    internal static class AlsatoLogger
    {
        internal static bool Enable { get; set; }

        internal static void Info(string message) => Write("I", message);

        internal static void Warn(string message) => Write("W", message);

        internal static void Warn(string message, Exception exception) => Write("W", $"{message}: {exception}");

        internal static void Error(string message) => Write("E", message);

        private static void Write(string level, string message)
        {
            if (Enable)
            {
                Console.WriteLine($"{level}/Alsato: {message}");
            }
        }
    }
}
