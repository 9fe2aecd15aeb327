using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Abstractions;

namespace Loop.Core.Services
{
    /// <summary>
    /// Keeps the culture the user chose in the settings and applies it to the app again on a sync.
    /// </summary>
    public class LocalizationSyncService : ILocalizationSyncService
    {
        private const string CultureNameKey = "user_culture_name";

        private readonly ILocalizationService _localizationService;
        private readonly ISettingsService _settingsService;

        public LocalizationSyncService(ILocalizationService localizationService, ISettingsService settingsService)
        {
            _localizationService = localizationService;
            _settingsService = settingsService;
        }

        public Task ChangeCultureInfoAsync(string name, CancellationToken? cancellationToken = null)
        {
            _settingsService.Set(CultureNameKey, name);
            _localizationService.SetCultureInfo(name);
            return Task.CompletedTask;
        }

        public Task SyncCultureInfoAsync(CancellationToken cancellationToken)
        {
            var name = _settingsService.Get(CultureNameKey, string.Empty);
            if (!string.IsNullOrWhiteSpace(name) && name != _localizationService.CultureInfo?.Name)
            {
                _localizationService.SetCultureInfo(name);
            }

            return Task.CompletedTask;
        }
    }
}
