/*
 * Holds one overtime entry handed in on the first navigation and offers two actions. Delete marks
 * the entry and returns with the duty and the overtime flag set to true. Edit returns with the
 * entry itself. Both lower CanNavigate while the popup closes, which also disables both commands.
 */
using Loop.Core.Abstractions;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.Personal;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace Loop.Presentation.Timesheets.EditTimesheetDuty.Overtime.EditAndDeleteOvertime
{
    /// <summary>
    /// Popup view model that offers edit or delete for one overtime entry of a duty.
    /// </summary>
    public class TimesheetsOvertimePopupViewModel : BasePopupViewModel, ITimesheetsOvertimePopupViewModel
    {
        /// <summary>
        /// Backing field for DeleteCommand, which is only built on first read.
        /// </summary>
        private IAsyncCommand _deleteOvertimeCommand;

        public TimesheetsOvertimePopupViewModel(
            ITimesheetsOvertimePopupPresenter presenter,
            ITimesheetsOvertimePopupNavigator navigator,
            ICancellationTokenManager cancellationTokenManager) : base(cancellationTokenManager)
        {
            Presenter = presenter;
            Navigator = navigator;

            Setup(presenter, navigator);

            EditCommand = new AsyncCommand(EditOvertime, () => CanNavigate).ObservesProperty(() => CanNavigate);
        }

        public DutyModel GroupedDuty { get; set; }
        public OvertimeModel Overtime { get; set; }
        public AssignedDutyForPerson AssignedDuty { get; set; }
        public ObservableCollection<OvertimeModel> Overtimes { get; set; }
        public ITimesheetsOvertimePopupPresenter Presenter { get; }
        public ITimesheetsOvertimePopupNavigator Navigator { get; }

        /// <summary>
        /// Created on first read and cached in _deleteOvertimeCommand. Unlike EditCommand it also
        /// needs IsBusy to be false, and ObservesProperty re-checks it whenever either flag
        /// changes.
        /// </summary>
        public IAsyncCommand DeleteCommand => _deleteOvertimeCommand ??= new AsyncCommand(Delete, () => CanNavigate && !IsBusy).ObservesProperty(() => CanNavigate).ObservesProperty(() => IsBusy);

        public IAsyncCommand EditCommand { get; }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // Only a first navigation reads the parameters. When the page is shown again on a
            // return, the values from the first open are kept.
            if (parameters.GetNavigationMode() != NavigationMode.New)
            {
                return;
            }

            // Each value is taken only when its key is present. A missing key leaves the property
            // as it was, which is null on the first open.
            if (parameters.TryGetValue(NavigationParameterKeys.AssignedDuty, out AssignedDutyForPerson assignedDuty))
            {
                AssignedDuty = assignedDuty;
            }

            if (parameters.TryGetValue(NavigationParameterKeys.GroupedDutyModel, out DutyModel groupedDutyModel))
            {
                GroupedDuty = groupedDutyModel;
            }

            if (parameters.TryGetValue(NavigationParameterKeys.OvertimeModel, out OvertimeModel overtimeModel))
            {
                Overtime = overtimeModel;
            }

            if (parameters.TryGetValue(NavigationParameterKeys.Overtimes, out ObservableCollection<OvertimeModel> overtimes))
            {
                Overtimes = overtimes;
            }
        }

        /// <summary>
        /// The entry is the one shown in the edit duty screen's list, so marking it deleted is
        /// enough: that screen drops the marked entries when the popup returns with the overtime
        /// flag.
        /// </summary>
        private async Task Delete()
        {
            // Both flags go down before the change, so a second tap cannot run Delete again while
            // the navigation is under way.
            CanNavigate = false;
            IsBusy = true;

            // Overtime must have arrived under OvertimeModel; if it is null, this line throws.
            Overtime.IsDeleted = true;

            await Navigator.NavigateBack(GroupedDuty, true);

            IsBusy = false;
            CanNavigate = true;
        }

        private async Task EditOvertime()
        {
            // Lowering CanNavigate disables both commands until the popup has closed.
            CanNavigate = false;
            await Navigator.NavigateToEditPage(Overtime);
            CanNavigate = true;
        }
    }
}
