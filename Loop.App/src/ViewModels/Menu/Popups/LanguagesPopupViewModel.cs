/*
 * Builds the language list from the supported cultures each time the popup opens, marking the one
 * whose name equals the current culture's name. A pick goes to SelectLanguageCommand, which is
 * enabled only while CanNavigate holds. The culture is changed only when the pick is not the
 * selected one, and the popup closes either way with the outcome under LanguageSwitched.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Roster.Models.Common;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Menu.Popups
{
    /// <summary>
    /// Lists the languages the app supports, the current one selected. Picking another one switches
    /// the app's language and closes with LanguageSwitched; picking the current one just closes.
    /// </summary>
    public class LanguagesPopupViewModel : BasePopupViewModel
    {
        private readonly ILocalizationSyncService _localizationSyncService;
        private List<Language> _languages;
        private IAsyncCommand<Language> _selectLanguageCommand;

        public LanguagesPopupViewModel(IPopupNavigationService popupNavigationService,
            ILocalizationService localizationService,
            ILocalizationSyncService localizationSyncService)
            : base(popupNavigationService, localizationService)
        {
            _localizationSyncService = localizationSyncService;
        }

        public List<Language> Languages
        {
            get => _languages;
            set => SetProperty(ref _languages, value);
        }

        public IAsyncCommand<Language> SelectLanguageCommand => _selectLanguageCommand ??= new AsyncCommand<Language>(
            SelectLanguageAsync, _ => CanNavigate).ObservesProperty(() => CanNavigate);

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // With no current culture, current is null and no language is marked.
            var current = LocalizationService.CultureInfo?.Name;
            Languages = LocalizationService.GetSupportedCultures()
                .Select(x => new Language
                {
                    Name = x.Name,
                    DisplayName = LocalizationService.GetCultureDisplayName(x.Name),
                    IsSelected = x.Name == current
                })
                .ToList();
        }

        private async Task SelectLanguageAsync(Language language)
        {
            // A null pick, or the one already selected, counts as not switched, so the popup
            // closes with false and no culture change.
            var switched = language != null && !language.IsSelected;
            if (switched)
            {
                // The culture is changed before closing, so when the caller reads true the new
                // language is already in place.
                await _localizationSyncService.ChangeCultureInfoAsync(language.Name);
            }

            await CloseAsync(new NavigationParameters { { NavigationParameterKeys.LanguageSwitched, switched } });
        }
    }
}
