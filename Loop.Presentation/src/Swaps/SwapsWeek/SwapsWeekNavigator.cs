/*
 * Moves the swaps week screen to other pages and popups. Each public method builds a
 * NavigationParameters collection and passes it, with a page name, to one of two services. Full
 * pages go through the regular navigation service, and popups go through the popup navigation
 * service. Popup titles and messages are translated by the localization service each time a method
 * is called. The injected services and the view model stored by Setup are the only state the
 * methods hold.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Roster.Dto.EmployeeAccess.Swaps;
using Loop.Core.Roster.Models.Personal;
using Loop.Core.Roster.Models.Swaps.SwapsPotentialCandidates;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Swaps.SwapsWeek
{
    /// <summary>
    /// Setup is overridden from BaseNavigator, which also receives the regular navigation service.
    /// </summary>
    public class SwapsWeekNavigator : BaseNavigator, ISwapsWeekNavigator
    {
        readonly INavigationService _navigationService;
        readonly IPopupNavigationService _popupNavigationService;
        readonly ILocalizationService _localizationService;
        ISwapsWeekViewModel _viewModel;

        public SwapsWeekNavigator(INavigationService navigationService,
                                   IPopupNavigationService popupNavigationService,
                                   ILocalizationService localizationService) : base(navigationService)
        {
            _navigationService = navigationService;
            _popupNavigationService = popupNavigationService;
            _localizationService = localizationService;
        }

        protected override void Setup(IViewModel vm)
        {
            // The cast throws InvalidCastException if the supplied view model does not implement
            // ISwapsWeekViewModel.
            _viewModel = (ISwapsWeekViewModel) vm;
        }

        public async Task NavigateToSentSwapRequestDetailsPage(Customer selectedCustomer, int swapCandidateId, bool hasWarnings)
        {
            // The customer goes under the literal key "SelectedCustomer", so the receiving page
            // must read that exact string.
            var navigationParameters = new NavigationParameters
            {
                { "SelectedCustomer", selectedCustomer },
                { NavigationParameterKeys.SwapCandidateId, swapCandidateId },
                { NavigationParameterKeys.HasSwapWarnings, hasWarnings }
            };
            await _navigationService.NavigateAsync("SentSwapRequestDetailsPage", navigationParameters);
        }

        /// <summary>
        /// The message list is passed as given, without being copied or checked for emptiness.
        /// </summary>
        public async Task NavigateErrorPopupPage(IEnumerable<string> errorMessages, bool shouldNavigateBack = false)
        {
            var navigationParameters = new NavigationParameters();
            navigationParameters.Add(NavigationParameterKeys.Messages, errorMessages);
            // The flag defaults to false, so the popup is not told to navigate back unless the
            // caller asks.
            navigationParameters.Add(NavigationParameterKeys.ShouldNavigateBack, shouldNavigateBack);
            
            await _popupNavigationService.NavigateAsync("ErrorPopupPage", navigationParameters);       
        }

        public async Task NavigateToSwapsViolationPopupPage()
        {
            var navigationParameters = new NavigationParameters();
            // The title text is translated here, so the popup receives display text rather than a
            // resource key.
            navigationParameters.Add(NavigationParameterKeys.Title, _localizationService.Translate("SwapViolationTitle"));
            await _popupNavigationService.NavigateAsync("SwapsViolationPopupPage", navigationParameters);
        }

        public async Task NavigateToFilterSwapCandidateDutiesPage(Customer selectedCustomer,
                                                                  DateTime? startDate,
                                                                  DateTime? endDate,
                                                                  PersonPostingsModel assignmentUnit,
                                                                  PersonPostingsModel previousUnit,
                                                                  Dictionary<SwapCandidateDutiesFilterSettingType, KeyValue> selectedFilters)
        {
            // The start date, end date and both units are always added, even when they are null.
            var navigationParameters = new NavigationParameters
            {
                { "SelectedCustomer", selectedCustomer },
                { NavigationParameterKeys.StartDate, startDate },
                { NavigationParameterKeys.EndDate, endDate },
                { NavigationParameterKeys.AssignmentUnit, assignmentUnit },
                { NavigationParameterKeys.PreviousUnit, previousUnit },
            };

            // The filters entry is omitted entirely when no filters are supplied, so the page
            // finds no SelectedFilters key instead of a null value.
            if (selectedFilters != null)
            {
                navigationParameters.Add(NavigationParameterKeys.SelectedFilters, selectedFilters);
            }
            
            await _navigationService.NavigateAsync("FilterSwapCandidateDutiesPage", navigationParameters);
        }

        public async Task NavigateToErrorMessagePopupPage()
        {
            var navParams = new NavigationParameters();
            // The message goes under the literal key "Message", while the title uses a key from
            // NavigationParameterKeys.
            navParams.Add(NavigationParameterKeys.Title, _localizationService.Translate("SwapPeriodLimitReachedTitle"));
            navParams.Add("Message", _localizationService.Translate("SwapPeriodLimitReachedMessage"));

            // This page name is shared with NavigateToQueueTimeoutPopupPage; only the translated
            // title and message differ.
            await _popupNavigationService.NavigateAsync("ErrorMessagePopup", navParams);
        }

        public async Task NavigateToQueueTimeoutPopupPage()
        {
            var navParams = new NavigationParameters();
            navParams.Add(NavigationParameterKeys.Title, _localizationService.Translate("QueueTimeout"));
            // The popup reports roster maintenance with its own localized title and message pair.
            navParams.Add("Message", _localizationService.Translate("YourRosterIsUnderMaintenance"));

            await _popupNavigationService.NavigateAsync("ErrorMessagePopup", navParams);
        }
    }
}
