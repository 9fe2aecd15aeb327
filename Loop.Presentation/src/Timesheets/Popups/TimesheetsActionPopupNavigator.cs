/*
 * Closes the timesheet action popup or moves on to an edit popup. NavigateBack returns the duty
 * under the GroupedDutyModel key. NavigateToEditPage picks the edit page from the duty's runtime
 * type and passes the duty together with the selected posting week and posting. The unavailability
 * editor's navigator takes the same two values for its result popups.
 */
using Loop.Core.Roster.Dto.EmployeeAccess.Timesheets;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.Personal;
using Loop.Core.Roster.Models.Timesheets;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using System;
using System.Threading.Tasks;

namespace Loop.Presentation.Timesheets.Popups
{
    public class TimesheetsActionPopupNavigator : BasePopupNavigator, ITimesheetsActionPopupNavigator
    {
        private ITimesheetsActionPopupViewModel _viewModel;

        public TimesheetsActionPopupNavigator(IPopupNavigationService popupNavigationService) : base(
            popupNavigationService)
        {
        }

        protected override void Setup(IViewModel vm)
        {
            _viewModel = (ITimesheetsActionPopupViewModel)vm;
        }

        /// <summary>
        /// Closes the popup with the duty as its result; nothing on the duty is changed here.
        /// </summary>
        public async Task NavigateBack(DutyModel groupedDutyModel)
        {
            await PopupNavigationService.GoBackAsync(new NavigationParameters
            {
                { NavigationParameterKeys.GroupedDutyModel, groupedDutyModel }
            });
        }

        public async Task NavigateToEditPage(DutyModel groupedDutyModel, RosterPeriodDto selectedPostingWeek,
            PostingModel selectedPosting)
        {
            // An AssignedDutyForPerson opens "EditTimesheetDuty" with the duty under the
            // AssignedDuty key. A duty of neither handled type opens nothing, and the task
            // completes without navigating.
            if (groupedDutyModel is AssignedDutyForPerson)
            {
                try
                {
                    await PopupNavigationService.NavigateAsync("EditTimesheetDuty", new NavigationParameters
                    {
                        { NavigationParameterKeys.AssignedDuty, groupedDutyModel as AssignedDutyForPerson },
                        { NavigationParameterKeys.SelectedPostingWeek, selectedPostingWeek },
                        { NavigationParameterKeys.SelectedPosting, selectedPosting }
                    });
                }
                catch (Exception e)
                {
                    // The message is written to the console, and "throw;" rethrows so the caller
                    // still receives the original exception and stack trace.
                    Console.WriteLine(e.Message);
                    throw;
                }
            }

            // A NonEffectiveForPerson opens "EditTimesheetUnavailability" with the duty under the
            // NonEffectiveForPerson key; the error handling matches the branch above.
            if (groupedDutyModel is NonEffectiveForPerson)
            {
                try
                {
                    await PopupNavigationService.NavigateAsync("EditTimesheetUnavailability",
                        new NavigationParameters
                        {
                            { NavigationParameterKeys.NonEffectiveForPerson, groupedDutyModel as NonEffectiveForPerson },
                            { NavigationParameterKeys.SelectedPostingWeek, selectedPostingWeek },
                            { NavigationParameterKeys.SelectedPosting, selectedPosting }
                        });
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                    throw;
                }
            }
        }
    }
}
