/*
 * Shows which admin is about to be removed and opens the confirmation popup when asked. When the
 * confirmation closes with Remove, OnNavigatedTo runs again on this popup and closes it too,
 * passing the same parameters down, so the decision reaches the page beneath both popups.
 */
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Pages.Popups
{
    public class PageRemoveAdminPopupViewModel : BasePopupViewModel
    {
        private IAsyncCommand _removeAdminCommand;
        private string _title;

        public PageRemoveAdminPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        /// <summary>
        /// The admin's name.
        /// </summary>
        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        /// <summary>
        /// Built on first read and reused; it can run only while CanNavigate is true.
        /// </summary>
        public IAsyncCommand RemoveAdminCommand => _removeAdminCommand ??= new AsyncCommand(async () =>
            await NavigateAsync(),
            () => CanNavigate);

        public override async void OnNavigatedTo(INavigationParameters navigationParameters)
        {
            // The confirmation on top closes with Remove: it is handed on to the page below.
            if (navigationParameters.ContainsKey(NavigationParameterKeys.Remove))
            {
                await PopupNavigationService.GoBackAsync(navigationParameters);
                return;
            }

            // Reached only on the first visit, when no Remove flag is present; the admin name
            // shown comes from the Title parameter.
            Title = navigationParameters.GetValue<string>(NavigationParameterKeys.Title);
        }

        public async Task NavigateAsync()
        {
            CanNavigate = false;

            // No parameters are passed; the confirmation popup only needs to answer with Remove.
            await PopupNavigationService.NavigateAsync(NavigationRoutes.PageRemoveAdminConfirmationPopup);
            
            CanNavigate = true;
        }
    }
}
