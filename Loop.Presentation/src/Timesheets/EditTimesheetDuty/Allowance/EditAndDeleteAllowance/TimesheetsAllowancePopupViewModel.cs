/*
 * Backs a popup that deletes or edits one allowance on a timesheet duty. OnNavigatedTo receives
 * the duty, the allowance and the list it belongs to, but only when the popup first opens.
 * DeleteCommand marks the matching list entry as deleted and closes the popup. EditCommand closes
 * the popup and hands the allowance back for editing. CanNavigate and IsBusy act as guards, so
 * only one action runs at a time.
 */
using Loop.Core.Abstractions;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.Personal;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace Loop.Presentation.Timesheets.EditTimesheetDuty.Allowance.EditAndDeleteAllowance
{
    public class TimesheetsAllowancePopupViewModel : BasePopupViewModel, ITimesheetsAllowancePopupViewModel
    {
        private bool _isAllowanceEditableAndRemovable;
        private IAsyncCommand _deleteAllowanceCommand;

        public TimesheetsAllowancePopupViewModel(
            ITimesheetsAllowancePopupPresenter presenter,
            ITimesheetsAllowancePopupNavigator navigator,
            ICancellationTokenManager cancellationTokenManager) : base(cancellationTokenManager)
        {
            Presenter = presenter;
            Navigator = navigator;

            Setup(presenter, navigator);

            // The command can run only while CanNavigate is true. CanNavigate is set to true just
            // below, so the command can be used as soon as the popup opens.
            EditCommand = new AsyncCommand(EditAllowance, () => CanNavigate);

            CanNavigate = true;
            IsBusy = false;
        }

        public DutyModel GroupedDuty { get; set; }
        public AllowanceModel Allowance { get; set; }
        public AssignedDutyForPerson AssignedDuty { get; set; }
        public ITimesheetsAllowancePopupPresenter Presenter { get; }
        public ITimesheetsAllowancePopupNavigator Navigator { get; }

        public ObservableCollection<AllowanceModel> Allowances { get; set; }
        public IAsyncCommand DeleteCommand
        {
            get
            {
                // The command is created on first access. It can run only when navigation is
                // allowed and no delete is already in progress.
                return _deleteAllowanceCommand ?? (_deleteAllowanceCommand =
                    new AsyncCommand(Delete, () => CanNavigate && !IsBusy));
            }
        }

        public IAsyncCommand EditCommand { get; }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // State is read only when the popup is first opened. Returning to it from another page
            // does not overwrite the duty, allowance or list.
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                if (parameters.TryGetValue(NavigationParameterKeys.AssignedDuty, out Core.Roster.Models.Personal.AssignedDutyForPerson assignedDuty))
                {
                    AssignedDuty = assignedDuty;
                }

                if (parameters.TryGetValue(NavigationParameterKeys.GroupedDutyModel, out DutyModel GroupedDutyModel))
                {
                    GroupedDuty = GroupedDutyModel;
                }

                if (parameters.TryGetValue(NavigationParameterKeys.IsAllowanceEditableAndRemovable, out bool isAllowanceEditableAndRemovable))
                {
                    _isAllowanceEditableAndRemovable = isAllowanceEditableAndRemovable;
                }

                if (parameters.TryGetValue(NavigationParameterKeys.AllowanceModel, out AllowanceModel allowanceModel))
                {
                    Allowance = allowanceModel;
                }

                if (parameters.TryGetValue(NavigationParameterKeys.Allowances, out ObservableCollection<AllowanceModel> allowances))
                {
                    Allowances = allowances;
                }
            }
        }

        private async Task Delete()
        {
            // Turning both guards off disables both commands, so a second tap cannot run a second
            // delete or an edit while the popup is closing.
            CanNavigate = false;
            IsBusy = true;
            // Clears the duration and units on the popup's own Allowance object before the list
            // entry is flagged.
            Allowance.Duration = null;
            Allowance.Units = 0;
            // The entry is matched by value string and reason name, not by reference. If two
            // entries share both, for example "2" with reason "Meal", only the first one is
            // flagged as deleted.
            var selectedAllowance = Allowances.FirstOrDefault(x => x.ValueString == Allowance.ValueString && x.ReasonName == Allowance.ReasonName);
            selectedAllowance.IsDeleted = true;

            await Navigator.NavigateBack(GroupedDuty, true);
            IsBusy = false;
            CanNavigate = true;
        }

        /// <summary>
        /// CanNavigate stays false until the edit navigation finishes, which keeps both commands
        /// disabled until then.
        /// </summary>
        private async Task EditAllowance()
        {
            CanNavigate = false;
            await Navigator.NavigateToEditPage(Allowance);
            CanNavigate = true;
        }
    }
}
