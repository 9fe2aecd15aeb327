/*
 * Drives a screen where the signed-in user records a new availability or unavailability entry, or
 * edits or deletes an existing one. Initialize decides between add and edit mode and seeds the
 * date and time fields. OnNavigatedTo then loads the cached customer and the type options on a new
 * navigation, filling the form from a passed roster item when editing. On back navigation it acts
 * on results handed back by the types, add-confirmation and delete-confirmation popups. The three
 * commands share the IsBusy and CanNavigate guards, and each save or delete builds a DTO whose
 * service call is chosen by comparing the selected option's Type with the Unavailable enum name.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Roster.Enums;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Personal;
using Loop.Core.Roster.Models.RecordAvailability;
using Loop.Core.Roster.Services;
using Loop.Core.Users;
using Loop.Core.Utilities;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

#endregion

namespace Loop.App.ViewModels.RecordAvailability
{
    /// <summary>
    /// Implements IInitialize, so parameters reach both Initialize and OnNavigatedTo. Initialize
    /// sets IsEdit and the dates, and OnNavigatedTo performs the asynchronous loading.
    /// </summary>
    public class RecordAvailabilityViewModel : BaseViewModel, IInitialize
    {
        #region Constants

        /// <summary>
        /// Only the Notes setter reads this value; the view model never shortens a note to this
        /// length itself.
        /// </summary>
        private const int MaximumOfTextLength = 512;

        #endregion

        #region Fields

        /// <summary>
        /// Used to open the types, confirmation, success, failure and error popups, and to go back
        /// with RefreshRoster after a successful edit or delete.
        /// </summary>
        private readonly IPopupNavigationService              _popupNavigationService;
        /// <summary>
        /// Every load, add, edit and delete request goes through this service, always together with
        /// _selectedCustomer.
        /// </summary>
        private readonly IRecordAvailabilityService           _recordAvailabilityService;
        private readonly ICustomerService                     _customerService;
        private readonly ILocalizationService                 _localizationService;
        private readonly IUserContext                         _userContext;
        private readonly IUserRosterService                   _userRosterService;
        private readonly IDateTimeService                     _dateTimeService;
        /// <summary>
        /// The command fields start as null and are filled on first access of the matching command
        /// property.
        /// </summary>
        private          IAsyncCommand                        _showAvailabilityTypesCommand;
        private          IAsyncCommand                        _addAvailabilityCommand;
        private          IAsyncCommand                        _deleteAvailabilityCommand;
        /// <summary>
        /// Backing field for SelectedAvailabilityType; it is written only through SetProperty at
        /// the end of the property's setter.
        /// </summary>
        private          AvailabilityTypeOption                _selectedAvailabilityType;
        /// <summary>
        /// The same list instance is shown on screen, handed to the types popup and modified in
        /// place when labels are renamed or the Unavailable option is removed.
        /// </summary>
        private          List<AvailabilityTypeOption>          _availabilityTypes;
        /// <summary>
        /// Null until GetSelectedCustomerAsync runs; after that it stays cached for the lifetime of
        /// this view model.
        /// </summary>
        private          Customer                             _selectedCustomer;
        private          DateTime                             _date;
        private          DateTime                             _minimumDate;
        private          TimeSpan                             _startTime;
        private          TimeSpan                             _endTime;
        /// <summary>
        /// Number of extra days to repeat; it is sent as NoOfOccurrences = value + 1, so 0 means
        /// one occurrence and 2 means three.
        /// </summary>
        private          int                                  _repeatForFollowingDays;
        private          string                               _notes;
        /// <summary>
        /// Id of the record being edited, set in OnNavigatedTo after the form is filled. Edit DTOs
        /// send it as ID, and delete sends it as TempStaffDefaultAvailabilityID.
        /// </summary>
        private          string                               _recordedAvailabilityId;
        private          bool                                 _canEdit;
        private          bool                                 _isNoteLengthInvalid;
        private          bool                                 _isEdit;
        private          bool                                 _isEditUnavailability;
        /// <summary>
        /// Holds the roster's first day of the week as read from the date-time service on a new
        /// navigation.
        /// </summary>
        private          DayOfWeek                            _startDayOfWeek;

        #endregion

        #region Constructors

        /// <summary>
        /// The first four services go to the base view model; the rest are stored for this screen's
        /// own requests and popups.
        /// </summary>
        public RecordAvailabilityViewModel(INavigationService      navigationService,
                                           ILocalizationService    localizationService,
                                           IConnectivityService    connectivityService,
                                           ICancellationTokenManager cancellationTokenManager,
                                           IPopupNavigationService popupNavigationService,
                                           IRecordAvailabilityService  recordAvailabilityService,
                                           ICustomerService          customerService,
                                           IUserRosterService             userRosterService,
                                           IUserContext           userContext,
                                           IDateTimeService             dateTimeService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            // Fields are assigned before the token keys are registered, and no service is called
            // during construction.
            _popupNavigationService    = popupNavigationService;
            _recordAvailabilityService = recordAvailabilityService;
            _customerService         = customerService;
            _localizationService     = localizationService;
            _userContext             = userContext;
            _userRosterService       = userRosterService;
            _dateTimeService         = dateTimeService;

            // One key is registered for each method named in the list.
            CancellationTokenManager.AddCancellationTokens(new[]
                                                           {
                                                               "GetSelectedCustomerAsync",
                                                               "GetAvailabilityTypesAsync",
                                                               "AddAvailabilityAsync",
                                                               "DeleteAvailabilityAsync",
                                                               "ConfirmDeleteAvailabilityAsync"
                                                           });
        }

        #endregion

        #region Properties
        /// <summary>
        /// The chosen type option. Setting it also updates the times and possibly CanEdit, so
        /// assignment order against StartTime and EndTime matters to every caller.
        /// </summary>
        public AvailabilityTypeOption SelectedAvailabilityType
        {
            get => _selectedAvailabilityType;

            // A null value is ignored, so the selection is never cleared through this setter. Any
            // non-null value overwrites StartTime and EndTime with the option's defaults. This
            // setter only ever turns CanEdit on, and only for the Available type.
            set
            {
                if(value is null)
                {
                    return;
                }

                // Marks the incoming option as selected. An option that was selected earlier keeps
                // its IsSelected flag, because this setter does not touch it.
                value.IsSelected = true;

                // Happens before the field is stored, so StartTime and EndTime change
                // notifications fire while the getter still returns the previous option.
                StartTime = value.Start;
                EndTime   = value.End;

                // Compares the option's Type text with the Custom enum name; nothing in this
                // setter sets CanEdit back to false when another type is picked later.
                if(value.Type == AvailabilityType.Custom.ToString())
                {
                    CanEdit = true;
                }

                // Stored last, after the side effects above have run.
                SetProperty(ref _selectedAvailabilityType, value);
            }
        }

        /// <summary>
        /// Only assigning a new list raises a change notification; in-place renaming and Remove
        /// calls on the list go through no setter.
        /// </summary>
        public List<AvailabilityTypeOption> AvailabilityTypes
        {
            get => _availabilityTypes;
            set => SetProperty(ref _availabilityTypes, value);
        }

        /// <summary>
        /// The full value, including its time of day, is sent as ValidDate. Start and end times are
        /// built only from its date part.
        /// </summary>
        public DateTime Date
        {
            get => _date;
            set => SetProperty(ref _date, value);
        }

        /// <summary>
        /// Lower bound for the date picker, set only outside edit mode.
        /// </summary>
        public DateTime MinimumDate
        {
            get => _minimumDate;
            set => SetProperty(ref _minimumDate, value);
        }

        /// <summary>
        /// Time of day measured from midnight; it is added to Date.Date to form the start, for
        /// example 09:00 on the chosen day.
        /// </summary>
        public TimeSpan StartTime
        {
            get => _startTime;
            set => SetProperty(ref _startTime, value);
        }

        /// <summary>
        /// Passed with StartTime to Date.EndDateTime to build the end moment of every DTO.
        /// </summary>
        public TimeSpan EndTime
        {
            get => _endTime;
            set => SetProperty(ref _endTime, value);
        }

        /// <summary>
        /// Bound to the repeat input; delete also sends RepeatForFollowingDays + 1 in its DTO.
        /// </summary>
        public int RepeatForFollowingDays
        {
            get => _repeatForFollowingDays;
            set => SetProperty(ref _repeatForFollowingDays, value);
        }

        /// <summary>
        /// Stored first so that the length check below reads the new value.
        /// </summary>
        public string Notes
        {
            get => _notes;
            set
            {
                SetProperty(ref _notes, value);
                // The flag is recomputed on every change. It is true when the length equals
                // MaximumOfTextLength (512), and false for a null note.
                IsNoteLengthInvalid = _notes?.Length == MaximumOfTextLength;
            }
        }

        /// <summary>
        /// Starts false and is turned on by the SelectedAvailabilityType setter for the Custom
        /// type.
        /// </summary>
        public bool CanEdit
        {
            get => _canEdit;
            set => SetProperty(ref _canEdit, value);
        }

        /// <summary>
        /// Written by the Notes setter and reset to false in Initialize.
        /// </summary>
        public bool IsNoteLengthInvalid
        {
            get => _isNoteLengthInvalid;
            set => SetProperty(ref _isNoteLengthInvalid, value);
        }

        /// <summary>
        /// Set only in Initialize. It chooses the edit branch in AddAvailabilityAsync and stops
        /// GetAvailabilityTypesAsync from auto-selecting the first option.
        /// </summary>
        public bool IsEdit
        {
            get => _isEdit;
            set => SetProperty(ref _isEdit, value);
        }
        
        /// <summary>
        /// Computed once in OnNavigatedTo from the selection that SetAvailabilityData made; later
        /// changes of type do not recompute it.
        /// </summary>
        public bool IsEditUnavailability
        {
            get => _isEditUnavailability;
            set => SetProperty(ref _isEditUnavailability, value);
        }
        
        /// <summary>
        /// Assigned after the date-time service has been asked to load the value from the roster.
        /// </summary>
        public DayOfWeek StartDayOfWeek
        {
            get => _startDayOfWeek;
            set => SetProperty(ref _startDayOfWeek, value);
        }

        #endregion

        #region Commands

        /// <summary>
        /// Each command is created on first access and then reused. It can run only while
        /// CanNavigate is true and IsBusy is false.
        /// </summary>
        public IAsyncCommand ShowAvailabilityTypesCommand =>
        _showAvailabilityTypesCommand ??= new AsyncCommand(() => ShowAvailabilityTypesAsync(), () => CanNavigate && !IsBusy)
        .ObservesProperty(() => CanNavigate)
        .ObservesProperty(() => IsBusy);

        /// <summary>
        /// One command serves both adding and editing; AddAvailabilityAsync reads IsEdit to pick
        /// the path.
        /// </summary>
        public IAsyncCommand AddAvailabilityCommand =>
        _addAvailabilityCommand ??= new AsyncCommand(() => AddAvailabilityAsync(), () => CanNavigate && !IsBusy)
        .ObservesProperty(() => CanNavigate)
        .ObservesProperty(() => IsBusy);

        /// <summary>
        /// Only opens the confirmation popup; the deletion request is sent later from
        /// OnNavigatedTo.
        /// </summary>
        public IAsyncCommand DeleteAvailabilityCommand =>
        _deleteAvailabilityCommand ??= new AsyncCommand(() => DeleteAvailabilityAsync(), () => CanNavigate && !IsBusy)
        .ObservesProperty(() => CanNavigate)
        .ObservesProperty(() => IsBusy);

        #endregion

        #region Methods

        /// <summary>
        /// Sets mode and defaults synchronously from the navigation parameters; it makes no service
        /// calls.
        /// </summary>
        public void Initialize(INavigationParameters parameters)
        {
            // Edit mode is entered only on a new navigation that carries a RecordedAvailability
            // item. The item itself is discarded here and read again in OnNavigatedTo.
            if(NavigationParametersExtensions.GetNavigationMode(parameters) == NavigationMode.New)
            {
                // The value is only tested for presence; a key carrying some other type does not
                // count as edit mode.
                if(parameters.TryGetValue<IRosterItem>(NavigationParameterKeys.RecordedAvailability,
                                                 out var _))
                {
                    IsEdit = true;
                }
            }

            // SelectedDayDate is the day chosen on the calling screen; without it the current
            // moment is used.
            if(parameters.TryGetValue<DateTime>(NavigationParameterKeys.SelectedDayDate,
                                                out var date))
            {
                // In edit mode MinimumDate keeps its default value, so an existing record's
                // earlier date stays inside the picker's range.
                if(!IsEdit)
                {
                    // date.Date drops the time of day, so the picker's minimum is the start of the
                    // chosen day.
                    MinimumDate = date.Date;
                }

                // Keeps the time of day carried by the parameter; it is later visible only through
                // ValidDate.
                Date = date;
            } else
            {
                if(!IsEdit)
                {
                    // Today is midnight of the current day, while Date below includes the current
                    // time.
                    MinimumDate = DateTime.Today;
                }

                // In edit mode this value is overwritten by the record's StartDate once
                // SetAvailabilityData runs.
                Date = DateTime.Now;
            }

            // A fallback end of 23:59 with StartTime at zero. Selecting a type later replaces both
            // with the type's own defaults.
            EndTime                   = new TimeSpan(0, 23, 59, 0);
            // Zero repeats, so a new record is sent with NoOfOccurrences = 1.
            RepeatForFollowingDays    = 0;
            // Cleared directly because Notes is not assigned here, so its setter does not run.
            IsNoteLengthInvalid       = false;
        }

        /// <summary>
        /// async void because it overrides a void navigation callback; callers cannot await it, and
        /// an exception thrown after an await is not returned to them.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            // Returning from a popup: each of the three checks below runs independently, in order,
            // within the same call.
            if(NavigationParametersExtensions.GetNavigationMode(parameters) == NavigationMode.Back)
            {
                // A confirmed add closes this screen as well and asks the roster to refresh.
                if(parameters.TryGetValue<bool>(NavigationParameterKeys.ConfirmAddedAvailability,
                                                out var confirm) && confirm)
                {
                    // After this await the method continues to the delete and type checks, which
                    // only act if their own keys are present.
                    await _popupNavigationService.GoBackAsync(new NavigationParameters
                                                              {
                                                                  { NavigationParameterKeys.RefreshRoster, true }
                                                              });
                    
                }

                // Set by the delete confirmation popup when the user accepts.
                if(parameters.TryGetValue<bool>(NavigationParameterKeys.ConfirmDeleteAvailability,
                                                out var result) && result)
                {
                    // Message carries the AvailabilityCommandDto built in DeleteAvailabilityAsync.
                    var message = parameters.GetValue<AvailabilityCommandDto>(NavigationParameterKeys.Message);

                    // Runs while this screen is still shown; a successful delete then goes back
                    // with RefreshRoster.
                    await ConfirmDeleteAvailabilityAsync(message);
                }
                
                // Only a non-null type returned from the types popup replaces the current
                // selection.
                var availabilityType = parameters.GetValue<AvailabilityTypeOption>(NavigationParameterKeys.AvailabilityType);
                // Parameters from the success, failure or delete popups carry no type, so the
                // selection is left alone in those cases.
                if(availabilityType != null)
                {
                    // Goes through the setter, so StartTime and EndTime take the returned option's
                    // defaults.
                    SelectedAvailabilityType = availabilityType;
                }
            } else if(NavigationParametersExtensions.GetNavigationMode(parameters) == NavigationMode.New)
            {
                // Awaited first so that the following read returns the loaded value.
                await _dateTimeService.SetStartDayOfWeekFromHealthRoster();
                StartDayOfWeek = _dateTimeService.GetStartDayOfWeekFromHealthRoster();

                // The item's presence here matches the IsEdit decision made in Initialize for the
                // same parameters.
                if(parameters.TryGetValue<IRosterItem>(NavigationParameterKeys.RecordedAvailability,
                                                 out var availability))
                {
                    // Types must be loaded before SetAvailabilityData, because it looks the
                    // record's type up in AvailabilityTypes; on an empty list the lookup finds
                    // nothing and the setter ignores the null.
                    await GetItemsAsync();

                    await SetAvailabilityData(availability);

                    // Saved only in edit mode; in add mode it stays null.
                    _recordedAvailabilityId = availability.Id;

                    // Computed after SetAvailabilityData because it reads the selection that call
                    // made.
                    IsEditUnavailability = IsEdit && SelectedAvailabilityType?.Type ==
                                           AvailabilityType.Unavailable.ToString();

                    if(IsEdit)
                    {
                        // Removing the UnAvailable option afterwards means the list handed to the
                        // types popup no longer offers it. A selection that already holds that
                        // option keeps it. If no such option exists, Remove receives null and
                        // returns false.
                        AvailabilityTypes.Remove(AvailabilityTypes.FirstOrDefault(x => x.Type == AvailabilityType.Unavailable.ToString()));
                    }
                } else
                {
                    // Add mode: loading also auto-selects the first type because IsEdit is false.
                    await GetItemsAsync();
                }
            }
        }

        #region Private

        /// <summary>
        /// Fills the form from a roster item according to its runtime type. An IRosterItem that is
        /// neither of the two handled classes leaves every field unchanged.
        /// </summary>
        private async Task SetAvailabilityData(IRosterItem availability)
        {
            switch(availability)
            {
                // Matched first; the type option is found by comparing both Type and Name.
                case AvailabilityForPerson availabilityForPerson:
                {
                    // Whitespace is removed so the record's type text can match the option Type
                    // strings, which are compared with AvailabilityType names elsewhere; for
                    // example "Un Available" becomes "UnAvailable". Both Type and Name must match.
                    var type = Regex.Replace(availabilityForPerson.Type, @"\s+", "");

                    // The null-conditional operator guards against a missing list; a failed lookup
                    // passes null to the setter, which ignores it.
                    SelectedAvailabilityType = AvailabilityTypes?.FirstOrDefault(x => x.Type == type && x.Name == availabilityForPerson.Name);

                    // Date, times and notes are assigned after the selection on purpose: the
                    // SelectedAvailabilityType setter copies the option's default Start and End
                    // into StartTime and EndTime, so the saved record's own times must overwrite
                    // them afterwards.
                    Date = availabilityForPerson.StartDate;
                    // Only the time of day is taken: a record from 09:00 to 17:30 gives StartTime
                    // 09:00 and EndTime 17:30, and EndDate's own day is dropped.
                    StartTime = availabilityForPerson.StartDate.TimeOfDay;
                    EndTime = availabilityForPerson.EndDate.TimeOfDay;
                    Notes = availabilityForPerson.Notes;
                    break;
                }
                // Unavailability records match on the Unavailable type alone; the record's name is
                // not compared.
                case UnAvailabilityForPerson unAvailability:
                {
                    // List.Find returns null when no UnAvailable option exists, and the setter
                    // then leaves the previous selection in place.
                    SelectedAvailabilityType = AvailabilityTypes.Find(x => x.Type == AvailabilityType.Unavailable.ToString());

                    // Date takes the record's StartDate with its time included; later DTOs use
                    // only Date.Date from it.
                    Date      = unAvailability.StartDate;
                    StartTime = unAvailability.StartDate.TimeOfDay;
                    EndTime   = unAvailability.EndDate.TimeOfDay;
                    Notes     = unAvailability.Notes;
                    break;
                }
            }

            // All work above is synchronous; this await only keeps the Task-returning signature.
            await Task.CompletedTask;
        }
        
        /// <summary>
        /// Loads the customer, then the types, with IsBusy set around both calls so the commands
        /// stay disabled meanwhile.
        /// </summary>
        private async Task GetItemsAsync()
        {
            // The customer must be loaded first: the types request and the AppFeatures check both
            // read _selectedCustomer.
            IsBusy = true;
            await GetSelectedCustomerAsync();

            await GetAvailabilityTypesAsync();
            // Reached after both loads complete; the types list and any auto-selection are already
            // in place.
            IsBusy = false;
        }


        /// <summary>
        /// Opens the types picker. The chosen option returns through OnNavigatedTo under the
        /// AvailabilityType key, not through this method.
        /// </summary>
        private async Task ShowAvailabilityTypesAsync()
        {
            // While CanNavigate is false every command here reports it cannot execute, for as long
            // as the types popup navigation is awaited.
            CanNavigate = false;

            var parameters = new NavigationParameters
                             {
                                 { NavigationParameterKeys.AvailabilityTypes, _availabilityTypes },
                             };

            // The popup receives the same list instance, so IsSelected flags set on its options
            // are visible here too.
            await _popupNavigationService.NavigateAsync(NavigationRoutes.AvailabilityTypesPopup, parameters);

            CanNavigate = true;
        }
        
        /// <summary>
        /// Guarded fetch: after the first call, later calls return without a request.
        /// </summary>
        private async Task GetSelectedCustomerAsync()
        {
            // The customer is fetched once and reused for every later request from this view
            // model.
            if(_selectedCustomer == null)
            {
                // The customer returned here is passed unchanged into every service request made
                // by this view model.
                _selectedCustomer = await _customerService.GetSelectedCustomerAsync();
            }
        }

        /// <summary>
        /// Loads the options for the cached customer and relabels the Unavailable entries. In add
        /// mode it also selects the first option.
        /// </summary>
        private async Task GetAvailabilityTypesAsync()
        {
            // Reads _selectedCustomer, so GetSelectedCustomerAsync must already have run, as
            // GetItemsAsync ensures.
            var types = await _recordAvailabilityService.GetAvailabilityTypesAsync(_selectedCustomer, cancellationToken: GetCancellationToken(nameof(GetAvailabilityTypesAsync)));

            // A null result becomes an empty list, so the Count, Where and Remove calls later
            // never run on null.
            AvailabilityTypes = types ?? new List<AvailabilityTypeOption>();

            // The customer's AlternativeLogoOnLogin flag picks the label for every UnAvailable
            // entry: the NoLocum translation when enabled, NoBank otherwise. The option objects in
            // the list are renamed in place.
            if(_selectedCustomer.AppFeatures.AlternativeLogoOnLogin.IsEnabled)
            {
                // Entries are matched by their Type text, so any option whose Type equals the
                // Unavailable enum name is renamed.
                foreach(var locumType in AvailabilityTypes.Where(item => item.Type == AvailabilityType.Unavailable.ToString()))
                {
                    // Translate runs once per matching entry; the same text goes to each.
                    locumType.Name = _localizationService.Translate("NoLocum");
                }
            } else
            {
                foreach(var bankType in AvailabilityTypes.Where(item => item.Type == AvailabilityType.Unavailable.ToString()))
                {
                    // Same renaming as above, with the NoBank key instead.
                    bankType.Name = _localizationService.Translate("NoBank");
                }
            }

            // Auto-selecting the first type happens only when adding. It relies on Initialize
            // having already set IsEdit; otherwise an edited record would first get the first
            // option's times. Selecting through the setter also copies that option's Start and End
            // into StartTime and EndTime.
            if(AvailabilityTypes.Count > 0 && IsEdit == false)
            {
                // With a non-empty list this is the first option, and the setter copies its Start
                // and End into the time fields.
                SelectedAvailabilityType = AvailabilityTypes.FirstOrDefault();
                if(SelectedAvailabilityType != null)
                {
                    // The setter has already set IsSelected on this same option.
                    SelectedAvailabilityType.IsSelected = true;
                }
            }
        }

        /// <summary>
        /// Saves the form. The edit path needs _recordedAvailabilityId, while the add path sends no
        /// id and includes the repeat count.
        /// </summary>
        private async Task AddAvailabilityAsync()
        {
            IsBusy = true;

            // An edit closes this screen with RefreshRoster on success and shows ErrorPopup with
            // the service errors on failure. Adding opens the dedicated success or failure popups
            // instead. The UnAvailable type string decides which service call is used.
            if(IsEdit)
            {
                // Reads the current selection, so changing the type during an edit switches the
                // request between the two edit services.
                if(SelectedAvailabilityType?.Type == AvailabilityType.Unavailable.ToString())
                {
                    // The unavailability edit DTO uses StartDateTime and EndDateTime and carries
                    // no type id.
                    var editUnavailabilityCommandDto = new EditUnavailabilityCommandDto
                                                       {
                                                           ID            = _recordedAvailabilityId,
                                                           PersonID      = _userContext?.HealthRosterPersonId,
                                                           StartDateTime = Date.Date + StartTime,
                                                           EndDateTime   = Date.EndDateTime(StartTime, EndTime),
                                                           Comments      = Notes
                                                       };

                    // Sent without an equal start and end check, unlike the availability edit
                    // below.
                    var response = await _recordAvailabilityService.EditUnavailabilityAsync(
                                                                                            _selectedCustomer,
                                                                                            editUnavailabilityCommandDto,
                                                                                            cancellationToken: GetCancellationToken(nameof(AddAvailabilityAsync)));

                    // Both outcomes navigate; IsBusy stays true until that navigation completes.
                    if(response.IsSuccess)
                    {
                        await _popupNavigationService.GoBackAsync(new NavigationParameters
                                                                  {
                                                                      { NavigationParameterKeys.RefreshRoster, true }
                                                                  });
                    } else
                    {
                        // Errors go under Messages, the key the ErrorPopup also receives elsewhere
                        // in this view model.
                        await _popupNavigationService.NavigateAsync(NavigationRoutes.ErrorPopup, new NavigationParameters
                                                                                                 {
                                                                                                     {
                                                                                                         NavigationParameterKeys.Messages,
                                                                                                         response.Errors
                                                                                                     }
                                                                                                 });
                    }
                } else
                {
                    // Sends the selected option's Id as TempStaffDefaultAvailabilityID, which
                    // becomes null when there is no selection.
                    var editAvailabilityCommandDto = new EditAvailabilityCommandDto
                                                     {
                                                         ID          = _recordedAvailabilityId,
                                                         PersonID    = _userContext.HealthRosterPersonId,
                                                         TempStaffDefaultAvailabilityID =
                                                         SelectedAvailabilityType?.Id,
                                                         Start       = Date.Date + StartTime,
                                                         End         = Date.EndDateTime(StartTime, EndTime),
                                                         Comments    = Notes
                                                     };

                    // Equal start and end are rejected with a translated message before the
                    // service is called.
                    if(editAvailabilityCommandDto.Start != editAvailabilityCommandDto.End)
                    {
                        // Reached only when the built Start and End differ.
                        var response = await _recordAvailabilityService.EditAvailabilityAsync(
                                                                                               _selectedCustomer,
                                                                                               editAvailabilityCommandDto,
                                                                                               cancellationToken: GetCancellationToken(nameof(AddAvailabilityAsync)));

                        // Success goes back with RefreshRoster, closing this screen.
                        if(response.IsSuccess)
                        {
                            await _popupNavigationService.GoBackAsync(new NavigationParameters
                                                                      {
                                                                          { NavigationParameterKeys.RefreshRoster, true }
                                                                      });
                        } else
                        {
                            // Service errors are shown without leaving this screen, so the form
                            // can be changed and saved again.
                            await _popupNavigationService.NavigateAsync(NavigationRoutes.ErrorPopup, new NavigationParameters
                                                                                                     {
                                                                                                         {
                                                                                                             NavigationParameterKeys.Messages,
                                                                                                             response.Errors
                                                                                                         }
                                                                                                     });
                        }
                    } else
                    {
                        // The message list holds a single translated entry.
                        await _popupNavigationService.NavigateAsync(NavigationRoutes.ErrorPopup, new NavigationParameters
                                                                                                 {
                                                                                                     {
                                                                                                         NavigationParameterKeys.Messages,
                                                                                                         new List<string>
                                                                                                             {
                                                                                                                 _localizationService.Translate("StartAndEndTimeCannotBeTheSame")
                                                                                                             }
                                                                                                     }
                                                                                                 });
                    }
                }
            } else
            {
                // Shared by both add calls. For example, Date on some day with StartTime 08:00 and
                // RepeatForFollowingDays 2 gives Start at 08:00 that day and NoOfOccurrences 3.
                var addAvailabilityCommandDto = new AvailabilityCommandDto
                                                {
                                                    PersonID                       = _userContext?.HealthRosterPersonId,
                                                    NoOfOccurrences                = RepeatForFollowingDays + 1,
                                                    Comments                       = Notes,
                                                    Start                          = Date.Date + StartTime,
                                                    End                            = Date.EndDateTime(StartTime, EndTime),
                                                    ValidDate                      = Date,
                                                    TempStaffDefaultAvailabilityID = SelectedAvailabilityType?.Id,
                                                    TempStaffDefaultAvailabilityName = SelectedAvailabilityType?.Name
                                                };

                // The Unavailable name picks the unavailability endpoint; every other type,
                // including Custom, uses the availability endpoint.
                if(SelectedAvailabilityType?.Type == AvailabilityType.Unavailable.ToString())
                {
                    // The same DTO instance is later handed to the result popup.
                    var response = await _recordAvailabilityService.AddUnAvailabilityAsync(_selectedCustomer,
                                                                                           addAvailabilityCommandDto,
                                                                                           cancellationToken: GetCancellationToken(nameof(AddAvailabilityAsync)));

                    // Both success and failure popups receive the DTO under Message; the failure
                    // popup also receives the service errors under ErrorMessage.
                    if(response.IsSuccess)
                    {
                        // This screen stays open; when the popup returns ConfirmAddedAvailability
                        // true, OnNavigatedTo goes back with RefreshRoster.
                        await _popupNavigationService.NavigateAsync(NavigationRoutes.AddAvailabilitySuccessPopUp, new NavigationParameters
                                                                                                                   {
                                                                                                                       {
                                                                                                                           NavigationParameterKeys.Message,
                                                                                                                           addAvailabilityCommandDto
                                                                                                                       }
                                                                                                                   });
                    } else
                    {
                        // Two keys are sent: ErrorMessage carries the service errors and Message
                        // carries the DTO.
                        await _popupNavigationService.NavigateAsync(NavigationRoutes.AddAvailabilityFailedPopUp, new NavigationParameters
                                                                                                                 {
                                                                                                                     {
                                                                                                                         NavigationParameterKeys.ErrorMessage,
                                                                                                                         response.Errors
                                                                                                                     },
                                                                                                                     {
                                                                                                                         NavigationParameterKeys.Message,
                                                                                                                         addAvailabilityCommandDto
                                                                                                                     }
                                                                                                                 });
                    }
                } else
                {
                    // Same request shape as the unavailability call; only the service method
                    // differs.
                    var response = await _recordAvailabilityService.AddAvailabilityAsync(_selectedCustomer,
                                                                                         addAvailabilityCommandDto,
                                                                                         cancellationToken: GetCancellationToken(nameof(AddAvailabilityAsync)));

                    // The success and failure handling below mirrors the unavailability branch
                    // exactly.
                    if(response.IsSuccess)
                    {
                        await _popupNavigationService.NavigateAsync(NavigationRoutes.AddAvailabilitySuccessPopUp, new NavigationParameters
                                                                                                                   {
                                                                                                                       {
                                                                                                                           NavigationParameterKeys.Message,
                                                                                                                           addAvailabilityCommandDto
                                                                                                                       }
                                                                                                                   });
                    } else
                    {
                        // Same parameters as the unavailability failure popup.
                        await _popupNavigationService.NavigateAsync(NavigationRoutes.AddAvailabilityFailedPopUp, new NavigationParameters
                                                                                                                 {
                                                                                                                     {
                                                                                                                         NavigationParameterKeys.ErrorMessage,
                                                                                                                         response.Errors
                                                                                                                     },
                                                                                                                     {
                                                                                                                         NavigationParameterKeys.Message,
                                                                                                                         addAvailabilityCommandDto
                                                                                                                     }
                                                                                                                 });
                    }
                }
            }

            // IsBusy is cleared only after the awaited popup navigation above has completed.
            IsBusy = false;
        }
        
        /// <summary>
        /// Builds a DTO describing the current record and opens the confirmation popup. The actual
        /// delete happens in ConfirmDeleteAvailabilityAsync once the popup returns.
        /// </summary>
        private async Task DeleteAvailabilityAsync()
        {
            // Set while the popup is open, which disables all three commands through their guards.
            IsBusy = true;

            // The record id is carried in TempStaffDefaultAvailabilityID. The confirmation popup
            // hands this DTO back under Message, and ConfirmDeleteAvailabilityAsync sends it as
            // the Id to delete.
            var availabilityCommandDto = new AvailabilityCommandDto
                                         {
                                             NoOfOccurrences                  = RepeatForFollowingDays + 1,
                                             Comments                         = Notes,
                                             Start                            = Date.Date + StartTime,
                                             End                              = Date.EndDateTime(StartTime, EndTime),
                                             ValidDate                        = Date,
                                             TempStaffDefaultAvailabilityID   = _recordedAvailabilityId,
                                             TempStaffDefaultAvailabilityName = SelectedAvailabilityType?.Name
                                         };

            // Nothing is deleted here. Deletion runs only after the popup returns
            // ConfirmDeleteAvailability = true to OnNavigatedTo.
            await _popupNavigationService.NavigateAsync(NavigationRoutes.DeleteAvailabilityPopup, new NavigationParameters
                                                                                                  {
                                                                                                      {
                                                                                                          NavigationParameterKeys.Message,
                                                                                                          availabilityCommandDto
                                                                                                      }
                                                                                                  });

            // Cleared after the popup navigation completes, whatever the user chose.
            IsBusy = false;
        }
        
        /// <summary>
        /// Sends the delete for the id carried in the DTO that the confirmation popup returned.
        /// Success goes back with RefreshRoster and failure shows ErrorPopup.
        /// </summary>
        private async Task ConfirmDeleteAvailabilityAsync(AvailabilityCommandDto availabilityCommandDto)
        {
            // Set again here because DeleteAvailabilityAsync has already cleared it.
            IsBusy = true;

            // Which delete call runs depends on the selection at confirmation time, not on the
            // DTO. Both branches send the same Id.
            if(SelectedAvailabilityType?.Type == AvailabilityType.Unavailable.ToString())
            {
                // Only the id is sent; the other DTO fields built for the popup are not forwarded.
                var deleteAvailabilityCommandDto = new DeleteAvailabilityCommandDto
                                                   {
                                                       Id = availabilityCommandDto.TempStaffDefaultAvailabilityID
                                                   };

                // Uses the Unavailable endpoint because the current selection has the Unavailable
                // type.
                var response = await _recordAvailabilityService.DeleteUnAvailabilityAsync(_selectedCustomer,
                                                                                          deleteAvailabilityCommandDto,
                                                                                          cancellationToken: GetCancellationToken(nameof(ConfirmDeleteAvailabilityAsync)));

                // On success this screen closes and the roster is asked to reload.
                if(response.IsSuccess)
                {
                    await _popupNavigationService.GoBackAsync(new NavigationParameters
                                                              {
                                                                  { NavigationParameterKeys.RefreshRoster, true }
                                                              });
                } else
                {
                    // The screen stays open with its data, so the delete can be tried again.
                    await _popupNavigationService.NavigateAsync(NavigationRoutes.ErrorPopup, new NavigationParameters
                                                                                             {
                                                                                                 {
                                                                                                     NavigationParameterKeys.Messages,
                                                                                                     response.Errors
                                                                                                 }
                                                                                             });
                }
            } else
            {
                // Same request content as the other branch; only the service method differs.
                var deleteAvailabilityCommandDto = new DeleteAvailabilityCommandDto
                                                   {
                                                       Id = availabilityCommandDto.TempStaffDefaultAvailabilityID

                                                   };

                // Used for every type other than Unavailable, Custom included.
                var response = await _recordAvailabilityService.DeleteAvailabilityAsync(_selectedCustomer,
                                                                                        deleteAvailabilityCommandDto,
                                                                                        cancellationToken: GetCancellationToken(nameof(ConfirmDeleteAvailabilityAsync)));

                // The outcome handling mirrors the unavailability branch.
                if(response.IsSuccess)
                {
                    await _popupNavigationService.GoBackAsync(new NavigationParameters
                                                              {
                                                                  { NavigationParameterKeys.RefreshRoster, true }
                                                              });
                } else
                {
                    // Errors go under Messages, the same key the edit path uses.
                    await _popupNavigationService.NavigateAsync(NavigationRoutes.ErrorPopup, new NavigationParameters
                                                                                             {
                                                                                                 {
                                                                                                     NavigationParameterKeys.Messages,
                                                                                                     response.Errors
                                                                                                 }
                                                                                             });
                }
            }

            // Reached after either branch's navigation has completed.
            IsBusy = false;
        }

        #endregion

        #endregion
    }
}
