/*
 * Turns the timesheets screen's requests into navigation calls. Popups (posting and week pickers,
 * duty actions, errors) go through _popupNavigationService. Full pages (available shifts, edit
 * pages, chat, profile) go through the base class's NavigationService. Each call packs its
 * arguments into NavigationParameters. Some keys are NavigationParameterKeys constants and some
 * are plain strings, and each one must match the text the target screen reads. The four
 * NavigateToPopupPage overloads differ only by argument type.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Loop.Core.Customers;
using Loop.Core.Roster.Dto.EmployeeAccess.Timesheets;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.Personal;
using Loop.Core.Roster.Models.Timesheets;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Timesheets
{
    /// <summary>
    /// From the timesheets to the posting and week pickers, the actions of a duty, the shifts
    /// that can be added on a day, a duty's edit page, a colleague's profile or chat, and errors.
    /// </summary>
    public class TimesheetsNavigator : BaseNavigator, ITimesheetsNavigator
    {
        private readonly IPopupNavigationService _popupNavigationService;
        private ITimesheetsViewModel _viewModel;

        public TimesheetsNavigator(INavigationService navigationService, IPopupNavigationService popupNavigationService) : base(navigationService)
        {
            _popupNavigationService = popupNavigationService;
        }

        /// <summary>
        /// This cast throws if the navigator is set up with a view model that is not an
        /// ITimesheetsViewModel.
        /// </summary>
        protected override void Setup(IViewModel vm) => _viewModel = (ITimesheetsViewModel)vm;

        /// <summary>
        /// The overload is chosen at compile time from the argument's static type. A
        /// List&lt;PostingModel&gt; therefore opens the posting picker even when it is null.
        /// </summary>
        public async Task NavigateToPopupPage(List<PostingModel> personPostingPerUnits)
        {
            await _popupNavigationService.NavigateAsync("SelectPostingPopup", new NavigationParameters { { "Postings", personPostingPerUnits } });
        }

        public async Task NavigateToPopupPage(List<RosterPeriodDto> postingWeeks)
        {
            await _popupNavigationService.NavigateAsync("SelectPostingWeeksPopup", new NavigationParameters { { "PostingWeeks", postingWeeks } });
        }

        public async Task NavigateToPopupPage(DutyModel groupedDutyModel, RosterPeriodDto selectedPostingWeek, PostingModel selectedPosting, Customer selectedCustomer, bool isDutyEditableAndRemovable)
        {
            // SelectedCustomer and IsDutyEditableAndRemovable travel under plain string keys
            // beside the constant ones. The flag is the one the timesheets screen read from the
            // customer's settings.
            await _popupNavigationService.NavigateAsync("TimesheetsActionPopup", new NavigationParameters
            {
                { NavigationParameterKeys.GroupedDutyModel, groupedDutyModel },
                { NavigationParameterKeys.SelectedPostingWeek, selectedPostingWeek },
                { NavigationParameterKeys.SelectedPosting, selectedPosting },
                { "SelectedCustomer", selectedCustomer },
                { "IsDutyEditableAndRemovable", isDutyEditableAndRemovable }
            });
        }

        /// <summary>
        /// The errors may be null, for example when a failed delete returned no result. They are
        /// passed on unchanged.
        /// </summary>
        public async Task NavigateToPopupPage(IEnumerable<string> errors)
        {
            await _popupNavigationService.NavigateAsync("CommonErrorPopup", new NavigationParameters { { NavigationParameterKeys.Messages, errors } });
        }

        /// <summary>
        /// The posting id is sent both on its own and inside selectedPosting. The timesheets screen
        /// sends 0 when no posting is selected.
        /// </summary>
        public async Task NavigateToAvailaleShiftsPage(DateTime dateTime, int selectedPostingPostingId, RosterPeriodDto selectedPostingWeek, PostingModel selectedPosting)
        {
            await NavigationService.NavigateAsync("AvailableShiftTypes", new NavigationParameters
            {
                { NavigationParameterKeys.SelectedDate, dateTime },
                { NavigationParameterKeys.SelectedPostingId, selectedPostingPostingId },
                { NavigationParameterKeys.SelectedPostingWeek, selectedPostingWeek },
                { NavigationParameterKeys.SelectedPosting, selectedPosting }
            });
        }

        /// <summary>
        /// The chat page and the profile page both take the colleague's external identifier: the
        /// chat uses it to start a thread with them, the profile to show them.
        /// </summary>
        public async Task NavigateToChatPage(string externalIdentifier)
        {
            await NavigationService.NavigateAsync("ChatPage", new NavigationParameters { { NavigationParameterKeys.CreateMessageThreadForRecipient, externalIdentifier } });
        }

        public async Task NavigateToProfilePage(string externalIdentifier)
        {
            await NavigationService.NavigateAsync("UserProfilePage", new NavigationParameters { { NavigationParameterKeys.UserProfileId, externalIdentifier } });
        }

        /// <summary>
        /// A duty opens its edit page, an absence the absence edit page; other items have none.
        /// </summary>
        public async Task NavigateToEditPage(DutyModel groupedDutyModel, RosterPeriodDto selectedPostingWeek, PostingModel selectedPosting)
        {
            // The week and posting go to either edit page, which hands them back when it returns
            // to the timesheets.
            var parameters = new NavigationParameters
            {
                { NavigationParameterKeys.SelectedPostingWeek, selectedPostingWeek },
                { NavigationParameterKeys.SelectedPosting, selectedPosting }
            };

            // The types are checked in this order. A null duty, or any other type, matches neither
            // branch, and the method returns without navigating.
            if (groupedDutyModel is AssignedDutyForPerson assignedDuty)
            {
                parameters.Add(NavigationParameterKeys.AssignedDuty, assignedDuty);
                await NavigationService.NavigateAsync("EditTimesheetDuty", parameters);
            }
            else if (groupedDutyModel is NonEffectiveForPerson nonEffective)
            {
                parameters.Add(NavigationParameterKeys.NonEffectiveForPerson, nonEffective);
                await NavigationService.NavigateAsync("EditTimesheetUnavailability", parameters);
            }
        }
    }
}
