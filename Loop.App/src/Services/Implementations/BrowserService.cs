using System;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Loop.App.Services.Implementations
{
    /// <summary>
    /// Opens a web address in the device's browser; an address without a scheme gets https.
    /// </summary>
    public class BrowserService : IBrowserService
    {
        public Task OpenAsync(string url)
        {
            if (string.IsNullOrWhiteSpace(url))
            {
                return Task.CompletedTask;
            }

            var address = url.Contains("://") ? url : $"https://{url}";
            return Launcher.OpenAsync(new Uri(address));
        }
    }
}
