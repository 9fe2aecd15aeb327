/*
 * Backs the popup that offers Edit and Delete for one timesheet entry. On first navigation it
 * reads the entry, the selected posting week and posting, the customer, and a flag for editing
 * rostered duties. From the entry's type, its finalised state, that flag and the customer's app
 * features it derives four permission flags for the view. Delete closes the popup with the entry
 * as its result; Edit opens the matching edit popup and carries the posting week and posting
 * along.
 */
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Roster.Dto.EmployeeAccess.Timesheets;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.Personal;
using Loop.Core.Roster.Models.Timesheets;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace Loop.Presentation.Timesheets.Popups
{
    public class TimesheetsActionPopupViewModel : BasePopupViewModel, ITimesheetsActionPopupViewModel
    {
        private bool _canBeRemoved;
        private bool _canBeEdited;
        private bool _canDutyNotesBeEdited;
        private bool _canDutyTimesBeEdited;
        private RosterPeriodDto _selectedPostingWeek;
        private PostingModel _selectedPosting;
        private Customer _selectedCustomer;
        /// <summary>
        /// Read from the "IsDutyEditableAndRemovable" parameter. It lets duties be edited or
        /// removed even when the employee did not add them in the web timesheet, and it is the only
        /// gate besides finalisation for editing unavailability.
        /// </summary>
        private bool _isDutyEditableAndRemovable;

        public TimesheetsActionPopupViewModel(ITimesheetsActionPopupPresenter presenter,
            ITimesheetsActionPopupNavigator navigator, ICancellationTokenManager cancellationTokenManager) : base(
            cancellationTokenManager)
        {
            Presenter = presenter;
            Navigator = navigator;
            Setup(presenter, navigator);
            DeleteCommand = new Command(Delete);
            EditCommand = new Command(Edit);
        }

        public DutyModel GroupedDuty { get; set; }
        public ICommand DeleteCommand { get; }
        public ICommand EditCommand { get; }
        public ITimesheetsActionPopupPresenter Presenter { get; }
        public ITimesheetsActionPopupNavigator Navigator { get; }
        public bool CanBeEdited
        {
            get => _canBeEdited;
            set => SetProperty(ref _canBeEdited, value);
        }

        public bool CanBeRemoved
        {
            get => _canBeRemoved;
            set => SetProperty(ref _canBeRemoved, value);
        }

        public bool CanDutyTimesBeEdited
        {
            get => _canDutyTimesBeEdited;
            set => SetProperty(ref _canDutyTimesBeEdited, value);
        }

        public bool CanDutyNotesBeEdited
        {
            get => _canDutyNotesBeEdited;
            set => SetProperty(ref _canDutyNotesBeEdited, value);
        }

        /// <summary>
        /// Occurs when the page is navigated
        /// </summary>
        /// <param name="parameters"></param>
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                // The permission calls below use this local value, not GroupedDuty, so they
                // reflect only the duty passed in this navigation.
                if (parameters.TryGetValue(NavigationParameterKeys.GroupedDutyModel, out DutyModel groupedDutyModel))
                {
                    GroupedDuty = groupedDutyModel;
                }

                if (parameters.TryGetValue(NavigationParameterKeys.SelectedPostingWeek, out RosterPeriodDto _selectedPostingWeekDto))
                {
                    _selectedPostingWeek = _selectedPostingWeekDto;
                }

                if (parameters.TryGetValue(NavigationParameterKeys.SelectedPosting, out PostingModel _selectedPostingDto))
                {
                    _selectedPosting = _selectedPostingDto;
                }

                // The customer supplies the AppFeatures switches that the permission methods read.
                if (parameters.TryGetValue("SelectedCustomer", out Customer _selected_Customer))
                {
                    _selectedCustomer = _selected_Customer;
                }

                // The out variable shadows the field of the same name, so "this." is needed to
                // assign the field. If the key is absent, the field keeps its current value.
                if (parameters.TryGetValue("IsDutyEditableAndRemovable",
                    out bool _isDutyEditableAndRemovable))
                {
                    this._isDutyEditableAndRemovable = _isDutyEditableAndRemovable;
                }

                CanBeRemoved = GetCanBeRemoved(groupedDutyModel, _selectedCustomer, this._isDutyEditableAndRemovable);
                CanBeEdited = GetCanBeEdited(groupedDutyModel, _selectedCustomer, this._isDutyEditableAndRemovable);
                CanDutyNotesBeEdited = GetCanNotesBeEdited(groupedDutyModel, _selectedCustomer, this._isDutyEditableAndRemovable);
                CanDutyTimesBeEdited = GetCanDutyTimesBeEdited(groupedDutyModel, _selectedCustomer, this._isDutyEditableAndRemovable);
            }
        }

        /// <summary>
        /// Nothing is removed here. The duty is only returned to the page below through
        /// NavigateBack, and CanNavigate is left unchanged, unlike in Edit.
        /// </summary>
        private async void Delete(object obj)
        {
            await Navigator.NavigateBack(GroupedDuty);
        }

        private async void Edit(object obj)
        {
            // CanNavigate stays false until the edit popup navigation task finishes.
            CanNavigate = false;
            await Navigator.NavigateToEditPage(GroupedDuty, _selectedPostingWeek, _selectedPosting);
            CanNavigate = true;
        }

        /// <summary>
        /// An assigned duty is removable when the employee added it in the web timesheet or the
        /// rostered-duty flag is set, it is not finalised, and the customer allows removing duty
        /// assignments. Unavailability ignores the flag, but it must be neither finalised nor fully
        /// finalised, and removal of non-effective periods must be enabled. Any other type,
        /// including null, gives false. Example: a rostered assigned duty that is not finalised,
        /// with the feature on, gives true with the flag set and false without it.
        /// </summary>
        private bool GetCanBeRemoved(DutyModel dutyModel, Customer customer, bool isRosteredDutiesEditableAndRemovableInWebTimesheets)
        {
            var canBeRemoved = dutyModel switch
            {
                AssignedDutyForPerson _ => (dutyModel.IsEmployeeAddedWebTimesheet || isRosteredDutiesEditableAndRemovableInWebTimesheets) && !dutyModel.IsFinalised && customer.AppFeatures.CanRemoveDutyAssignment.IsEnabled,
                NonEffectiveForPerson _ => !dutyModel.IsFinalised &&
                                           !(dutyModel as NonEffectiveForPerson).IsFullyFinalised &&
                                           customer.AppFeatures.CanRemoveNonEffectivePeriod.IsEnabled,
                _ => false
            };

            return canBeRemoved;
        }

        /// <summary>
        /// For an assigned duty the origin and finalised checks match removal, and either the
        /// duty-edit or the notes-edit feature is enough. For that type the result therefore equals
        /// CanDutyNotesBeEdited or CanDutyTimesBeEdited. Unavailability is editable only when it is
        /// not finalised, not fully finalised and the flag is set; no customer feature is checked.
        /// </summary>
        private bool GetCanBeEdited(DutyModel assignedDuty, Customer customer, bool isRosteredDutiesEditableAndRemovableInWebTimesheets)
        {
            var canBeEdited = assignedDuty switch
            {
                AssignedDutyForPerson _ =>
                    (assignedDuty.IsEmployeeAddedWebTimesheet || isRosteredDutiesEditableAndRemovableInWebTimesheets) &&
                                                                 !assignedDuty.IsFinalised &&
                                                                 (customer.AppFeatures.CanEditDutyAssignment
                                                                      .IsEnabled ||
                                                                  customer.AppFeatures.CanEditDutyAssignmentNotes
                                                                      .IsEnabled),
                NonEffectiveForPerson _ => !assignedDuty.IsFinalised &&
                                           !(assignedDuty as NonEffectiveForPerson).IsFullyFinalised &&
                                           isRosteredDutiesEditableAndRemovableInWebTimesheets,
                _ => false
            };

            return canBeEdited;
        }

        /// <summary>
        /// There is no type check here, so the same rule applies to unavailability as to assigned
        /// duties. Only the notes feature is read, while GetCanDutyTimesBeEdited reads the
        /// duty-edit feature under the same other conditions.
        /// </summary>
        private bool GetCanNotesBeEdited(DutyModel assignedDuty, Customer customer, bool isRosteredDutiesEditableAndRemovableInWebTimesheets)
        {
            var canEditNotes
                = (assignedDuty.IsEmployeeAddedWebTimesheet ||
                  isRosteredDutiesEditableAndRemovableInWebTimesheets) &&
                      !assignedDuty.IsFinalised && customer.AppFeatures.CanEditDutyAssignmentNotes.IsEnabled;

            return canEditNotes;
        }

        private bool GetCanDutyTimesBeEdited(DutyModel assignedDuty, Customer customer, bool isRosteredDutiesEditableAndRemovableInWebTimesheets)
        {
            var canEditDutyTimes
                = (assignedDuty.IsEmployeeAddedWebTimesheet ||
                  isRosteredDutiesEditableAndRemovableInWebTimesheets) &&
                      !assignedDuty.IsFinalised && customer.AppFeatures.CanEditDutyAssignment.IsEnabled;

            return canEditDutyTimes;
        }
    }
}
