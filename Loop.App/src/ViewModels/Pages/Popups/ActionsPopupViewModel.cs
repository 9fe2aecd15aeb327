using System;
using System.Linq;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Pages.Popups
{
    /// <summary>
    /// The actions on one page or group: each opens a screen for it, or asks for confirmation
    /// first. A confirmation that comes back with one of the answer keys closes this popup with it,
    /// for the newsfeed below to act on.
    /// </summary>
    public abstract class ActionsPopupViewModel : BasePopupViewModel
    {
        protected ActionsPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        /// <summary>
        /// The page's or group's id, and the navigation key it goes under.
        /// </summary>
        protected int Id { get; set; }

        protected abstract string IdKey { get; }

        /// <summary>
        /// The keys a confirmation answers with.
        /// </summary>
        protected abstract string[] AnswerKeys { get; }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                Id = parameters.GetValue<int>(IdKey);
                ReadParameters(parameters);
            }
            else if (AnswerKeys.Any(parameters.ContainsKey))
            {
                await CloseAsync(parameters);
            }
        }

        protected abstract void ReadParameters(INavigationParameters parameters);

        /// <summary>
        /// Opens the route for this page or group (a confirmation holds its id as its item), with the
        /// parameters the action adds when it runs; a page route closes this popup on its way.
        /// </summary>
        protected IAsyncCommand NavigateCommand(string route, Action<NavigationParameters> addParameters = null) => new AsyncCommand(async () =>
        {
            CanNavigate = false;
            var parameters = new NavigationParameters
            {
                { IdKey, Id },
                { NavigationParameterKeys.Connection, Id }
            };
            addParameters?.Invoke(parameters);
            await PopupNavigationService.NavigateAsync(route, parameters);
            CanNavigate = true;
        }, () => CanNavigate).ObservesProperty(() => CanNavigate);

        /// <summary>
        /// Asks to confirm the action, under its own title and message.
        /// </summary>
        protected IAsyncCommand ConfirmCommand(ConfirmationPopupActionType actionType, string titleKey, string messageKey, string actionNameKey) =>
            NavigateCommand(NavigationRoutes.ActionCancelConfirmationPopup, parameters =>
            {
                parameters.Add(NavigationParameterKeys.ActionType, actionType);
                parameters.Add(NavigationParameterKeys.ActionTitle, LocalizationService.Translate(titleKey));
                parameters.Add(NavigationParameterKeys.ActionMessage, LocalizationService.Translate(messageKey));
                parameters.Add(NavigationParameterKeys.ActionName, LocalizationService.Translate(actionNameKey));
            });
    }
}
