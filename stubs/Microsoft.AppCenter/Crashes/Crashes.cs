// Stand-in for Microsoft.AppCenter.Crashes: no crash report service here, so a tracked error is
// printed to standard error.
using System;

namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
        public static void TrackError(Exception exception)
        {
            Console.Error.WriteLine($"[AppCenter] error tracked: {exception}");
        }
    }
}
