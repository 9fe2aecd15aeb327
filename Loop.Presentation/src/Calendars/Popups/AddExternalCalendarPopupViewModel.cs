/*
 * Drives a popup that either adds an external calendar from a link or edits the name and colour of
 * an existing one; OnNavigatedTo picks the mode by whether a "Calendar" parameter is present. The
 * setters of CalendarName, CalendarLink and CurrentColorSelection recompute CanAddExternalCalendar
 * and CanEditExternalCalendar, so the enable flags follow every edit. Choosing a colour opens a
 * colour popup and hands it the calendar, name, link, selection and calendar list. OnNavigatedTo
 * also reads optional "Name", "Link" and "ColorSelection" parameters, which the add and edit calls
 * in CalendarsPopupNavigator never set. Adding normalises the link, rejects links already in the
 * list, then calls the service; editing sends only id, name and colour.
 */
using System;
using Loop.Core.Abstractions;
using Loop.Core.RequestHandlers;
using Loop.Core.Roster.Models.ExternalCalendar;
using Loop.Core.Roster.Services;
using Loop.Framework.Commands;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using Loop.Presentation.Styling;
using System.Threading.Tasks;

namespace Loop.Presentation.Calendars.Popups
{
    public class AddExternalCalendarPopupViewModel : BasePopupViewModel, IAddExternalCalendarPopupViewModel
    {
        #region Private Members
        private ColorSelection _currentColorSelection;

        /// <summary>
        /// Existing calendars used for the duplicate-link check and passed on to the colour popup;
        /// replaced by an empty collection when no "Calendars" parameter arrives.
        /// </summary>
        private ObservableRangeCollection<ExternalCalendarModel> _calendars;

        /// <summary>
        /// The calendar being edited; it stays null in add mode, so the null-conditional reads
        /// below yield null there.
        /// </summary>
        private ExternalCalendarModel _calendar;
        private string _calendarName;
        private string _calendarLink;
        private bool _addCalendar;
        private bool _canAddExternalCalendar;
        private bool _calendarAdded;
        private bool _editCalendar;
        private bool _canEditExternalCalendar;
        private bool _isInvalidUri;

        private readonly ILocalizationService _localizationService;
        private readonly IExternalCalendarService _externalCalendarService;

        #endregion

        public AddExternalCalendarPopupViewModel(
            ICancellationTokenManager cancellationTokenManager,
            IAddExternalCalendarPopupPresenter presenter,
            IAddExternalCalendarPopupNavigator navigator,
            ILocalizationService localizationService,
            IExternalCalendarService externalCalendarService) : base(cancellationTokenManager)
        {
            _localizationService = localizationService;
            _externalCalendarService = externalCalendarService;

            Presenter = presenter;
            Navigator = navigator;

            Setup(presenter, navigator);

            CancelCommand = new AsyncCommand(Cancel);
            ExternalCalendarColorCommand = new AsyncCommand(ExternalCalendarColor);
            AddExternalCalendarCommand = new AsyncCommand(AddExternalCalendar);
            EditExternalCalendarCommand = new AsyncCommand(EditExternalCalendar);
            RemoveExternalCalendarPopUpCommand = new AsyncCommand(RemoveExternalPopUpCalendar);
        }

        public IAddExternalCalendarPopupPresenter Presenter { get; }

        public IAddExternalCalendarPopupNavigator Navigator { get; }


        public IAsyncCommand CancelCommand { get; }

        public IAsyncCommand ExternalCalendarColorCommand { get; }

        public IAsyncCommand AddExternalCalendarCommand { get; }

        public IAsyncCommand EditExternalCalendarCommand { get; }

        public IAsyncCommand RemoveExternalCalendarPopUpCommand { get; }

        public ColorSelection CurrentColorSelection
        {
            get => _currentColorSelection;
            set
            {
                SetProperty(ref _currentColorSelection, value);
                // In add mode _calendar is null, so any non-blank name counts as a change and the
                // flag is true; in edit mode it is true only when the name or colour differs from
                // the stored calendar.
                CanEditExternalCalendar = !string.IsNullOrWhiteSpace(CalendarName) && (CalendarName != _calendar?.Name || CurrentColorSelection?.Color != _calendar?.Color);
            }
        }

        public string CalendarName
        {
            get => _calendarName;
            set
            {
                SetProperty(ref _calendarName, value);
                // Needs a non-blank name, a non-blank link and IsInvalidUri false; CalendarLink's
                // setter repeats the same test, so either edit refreshes the flag.
                CanAddExternalCalendar = !string.IsNullOrWhiteSpace(CalendarName) && !string.IsNullOrWhiteSpace(CalendarLink) && !IsInvalidUri;
                CanEditExternalCalendar = !string.IsNullOrWhiteSpace(CalendarName) && (CalendarName != _calendar?.Name || CurrentColorSelection?.Color != _calendar?.Color);
            }
        }

        public string CalendarLink
        {
            get => _calendarLink;
            set
            {
                SetProperty(ref _calendarLink, value);
                CanAddExternalCalendar = !string.IsNullOrWhiteSpace(CalendarName) && !string.IsNullOrWhiteSpace(CalendarLink) && !IsInvalidUri;
            }
        }

        public bool AddCalendar
        {
            get => _addCalendar;
            set => SetProperty(ref _addCalendar, value);
        }

        public bool CanAddExternalCalendar
        {
            get => _canAddExternalCalendar;
            set => SetProperty(ref _canAddExternalCalendar, value);
        }

        public bool CalendarAdded
        {
            get => _calendarAdded;
            set => SetProperty(ref _calendarAdded, value);
        }

        public bool EditCalendar
        {
            get => _editCalendar;
            set => SetProperty(ref _editCalendar, value);
        }

        public bool CanEditExternalCalendar
        {
            get => _canEditExternalCalendar;
            set => SetProperty(ref _canEditExternalCalendar, value);
        }

        public bool IsInvalidUri
        {
            get => _isInvalidUri;
            set => SetProperty(ref _isInvalidUri, value);
        }


        private async Task Cancel()
        {
            CanNavigate = false;
            // Passes false, whereas a successful add or edit passes true.
            await Navigator.NavigateBack(false);
        }

        private async Task ExternalCalendarColor()
        {
            CanNavigate = false;
            await Navigator.NavigateExternalCalendarColor(_calendar, CalendarName, CalendarLink, CurrentColorSelection, _calendars);
        }

        public async Task AddExternalCalendar()
        {
            CanNavigate = false;
            var calLinkExists = false;
            // StartsWith is case-sensitive, so a link beginning "WEBCAL" goes to the lower-casing
            // branch instead and keeps a lower-cased webcal scheme.
            CalendarLink = CalendarLink.Trim();

            if (CalendarLink.StartsWith("webcal"))
            {
                CalendarLink = CalendarLink.Replace("webcal", "https");
            }
            else
            {
                // Only the scheme and host are lower-cased; the path and query keep their case, so
                // the duplicate check ignores case in the scheme and host of non-webcal links only.
                var authorityStart = CalendarLink.IndexOf("://", StringComparison.Ordinal);
                var pathStart = CalendarLink.IndexOfAny(new[] { '/', '?', '#' }, authorityStart < 0 ? 0 : authorityStart + 3);
                CalendarLink = pathStart < 0 ? CalendarLink.ToLower() : CalendarLink.Substring(0, pathStart).ToLower() + CalendarLink.Substring(pathStart);
            }

            // Exact ordinal comparison against the stored Link values, which are not normalised
            // here, so a match needs them in the same form.
            foreach (var calendar in _calendars)
            {
                if (calendar.Link == CalendarLink)
                {
                    calLinkExists = true;
                    break;
                }
            }

            if (calLinkExists)
            {
                // The popup stays open with the error shown; the service is never called for a
                // duplicate.
                CalendarAdded = false;
                await Navigator.NavigateErrorMessage(
                    _localizationService.Translate("CalendarExistsTitle"),
                    _localizationService.Translate("CalendarExistsMessage"));
                return;
            }

            var result = await _externalCalendarService.AddExternalCalendarAsync(
                new ExternalCalendarModel
                {
                    Link = CalendarLink,
                    Name = CalendarName,
                    Color = CurrentColorSelection.Color
                });

            // A null result counts as a failure; on failure the popup stays open so the user can
            // retry.
            CalendarAdded = result?.IsSuccess ?? false;

            if (CalendarAdded)
            {
                await Navigator.NavigateBack(true);
            }
        }

        public async Task EditExternalCalendar()
        {
            CanNavigate = false;
            // Only Id, Name and Color are filled in; the link cannot be changed through an edit.
            var result = await _externalCalendarService.EditExternalCalendarAsync(
                new ExternalCalendarModel
                {
                    Id = _calendar.Id,
                    Name = CalendarName,
                    Color = CurrentColorSelection.Color
                });

            if (result?.IsSuccess ?? false)
            {
                await Navigator.NavigateBack(true);
            }
        }

        public async Task RemoveExternalPopUpCalendar()
        {
            CanNavigate = false;
            // Writes the unsaved name and colour onto the _calendar object itself, so every holder
            // of that reference sees them even if the removal is cancelled.
            _calendar.Name = CalendarName;
            _calendar.Color = CurrentColorSelection.Color;
            await Navigator.NavigateToRemovePopup(_calendar);
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            parameters.TryGetValue("Calendars", out ObservableRangeCollection<ExternalCalendarModel> calendars);
            // With no list supplied the duplicate check in AddExternalCalendar finds nothing.
            _calendars = calendars ?? new ObservableRangeCollection<ExternalCalendarModel>();

            parameters.TryGetValue("Calendar", out ExternalCalendarModel calendar);
            // A missing "Calendar" parameter means add mode; CalendarsPopupNavigator's add call
            // never sets it.
            if (null == calendar)
            {
                AddCalendar = true;
                Title = _localizationService.Translate("AddCalendar");
              
                    // Unlike "Link" and "ColorSelection", "Name" is read with GetValue rather than
                    // TryGetValue.
                    CalendarName = parameters.GetValue<string>("Name");
                

                parameters.TryGetValue("Link", out string link);
                // A blank link is not assigned, leaving CalendarLink and the add flag as they
                // were.
                if (!string.IsNullOrWhiteSpace(link))
                {
                    CalendarLink = link;
                }

                parameters.TryGetValue("ColorSelection", out ColorSelection colorSelection);
                // Without a passed selection, new calendars default to red with a translated name.
                CurrentColorSelection = colorSelection ?? new ColorSelection
                {
                    Color = Colors.ExternalCalendarRedColor,
                    Name = _localizationService.Translate("Red"),
                    IsSelected = true
                };
            }
            else
            {
                EditCalendar = true;
                Title = _localizationService.Translate("EditCalendar");
                _calendar = calendar;
                // A passed "Name" wins over the stored name; at this point CurrentColorSelection
                // may still be null, so the edit flag set here is recomputed at the colour
                // assignment below.
                CalendarName = parameters.TryGetValue("Name", out string name) ? name : _calendar.Name;
                // The link always comes from the stored calendar, never from parameters.
                CalendarLink = _calendar.Link;
                parameters.TryGetValue("ColorSelection", out ColorSelection colorSelection);
                // The default selection carries the stored colour but no name. Example: stored
                // name "Work" in red with no parameters gives an unchanged name and equal colour,
                // so CanEditExternalCalendar ends false.
                CurrentColorSelection = colorSelection ?? new ColorSelection
                {
                    Color = _calendar.Color,
                    IsSelected = true
                }; ;

                // Only a selection without a name gets one; a colour matching none of the checks
                // leaves Name blank.
                if (string.IsNullOrWhiteSpace(CurrentColorSelection.Name))
                {
                    if (CurrentColorSelection.Color == Colors.ExternalCalendarYellowColor)
                    {
                        CurrentColorSelection.Name = _localizationService.Translate("Yellow");
                    }

                    if (_calendar.Color == Colors.ExternalCalendarOrangeColor)
                    {
                        CurrentColorSelection.Name = _localizationService.Translate("Orange");
                    }

                    if (_calendar.Color == Colors.ExternalCalendarRedColor)
                    {
                        CurrentColorSelection.Name = _localizationService.Translate("Red");
                    }

                    if (_calendar.Color == Colors.ExternalCalendarPinkColor)
                    {
                        CurrentColorSelection.Name = _localizationService.Translate("Pink");
                    }

                    if (_calendar.Color == Colors.ExternalCalendarBlueColor)
                    {
                        CurrentColorSelection.Name = _localizationService.Translate("Blue");
                    }

                    if (_calendar.Color == Colors.ExternalCalendarNavyColor)
                    {
                        CurrentColorSelection.Name = _localizationService.Translate("Navy");
                    }

                    if (_calendar.Color == Colors.ExternalCalendarGreenColor)
                    {
                        CurrentColorSelection.Name = _localizationService.Translate("Green");
                    }

                    // Name was set on the held object rather than through the property setter, so
                    // SetProperty raised nothing and the binding must be told explicitly.
                    OnPropertyChanged(nameof(CurrentColorSelection));
                }
            }
        }
    }
}
