/*
 * Lets the user pick a color for an external calendar while it is being added or edited, then
 * hands the choice back to the add-external-calendar popup. OnNavigatedTo receives the add form's
 * state: name, link, calendar, calendar list and current color. It stores that state in fields and
 * builds seven localized color choices, marking the one that matches the current color. Both
 * commands clear CanNavigate and navigate to the add popup with the stored state, so OnNavigatedTo
 * has to run before either command. Cancel returns the original color and SelectColor returns the
 * tapped item.
 */
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Core.Roster.Models.ExternalCalendar;
using Loop.Framework.Commands;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using Loop.Presentation.Styling;

namespace Loop.Presentation.Calendars.Popups
{
    public class ExternalCalendarColorPopupViewModel : BasePopupViewModel, IExternalCalendarColorPopupViewModel
    {
        #region Fields

        /// <summary>
        /// Returned unchanged to the add popup. It is never null after OnNavigatedTo, because an
        /// empty collection replaces a missing one.
        /// </summary>
        private ObservableRangeCollection<ExternalCalendarModel> _calendars;
        private ObservableRangeCollection<ColorSelection> _colorSelections;
        /// <summary>
        /// The color the add popup arrived with. Building ColorSelections reads its Color, so the
        /// navigation parameters must carry a ColorSelection.
        /// </summary>
        private ColorSelection _currentColorSelection;
        private ExternalCalendarModel _calendar;
        private string _calendarName;
        private string _calendarLink;
        private readonly ILocalizationService _localizationService;

        #endregion

        #region Constructor

        public ExternalCalendarColorPopupViewModel(ICancellationTokenManager cancellationTokenManager, IExternalCalendarColorPopupPresenter presenter, IExternalCalendarColorPopupNavigator navigator,
            ILocalizationService localizationService) : base(cancellationTokenManager)
        {
            _localizationService = localizationService;
            Presenter = presenter;
            Navigator = navigator;

            Setup(presenter, navigator);

            CancelCommand = new AsyncCommand(Cancel);
            SelectColorCommand = new AsyncCommand<ColorSelection>(SelectColor);
        }

        #endregion

        #region Properties

        public IExternalCalendarColorPopupPresenter Presenter { get; }

        public IExternalCalendarColorPopupNavigator Navigator { get; }

        public IAsyncCommand CancelCommand { get; }

        public IAsyncCommand<ColorSelection> SelectColorCommand { get; }

        public ObservableRangeCollection<ColorSelection> ColorSelections
        {
            get => _colorSelections;
            set => SetProperty(ref _colorSelections, value);
        }

        #endregion

        #region Private Methods

        private async Task Cancel()
        {
            CanNavigate = false;
            // Sends back the color that came in, so the add popup keeps its earlier choice. The
            // literal "ColorSelection" is the same key that nameof produces in SelectColor, so the
            // receiver reads both paths from one key.
            await Navigator.NavigateAddExternalCalendar(new NavigationParameters
            {
                { "ColorSelection", _currentColorSelection },
                { "Name", _calendarName },
                { "Link", _calendarLink },
                { "Calendar", _calendar },
                { "Calendars", _calendars }
            });
        }

        private async Task SelectColor(ColorSelection item)
        {
            CanNavigate = false;
            // Only the tapped item is flagged before it is passed back. Other entries in
            // ColorSelections keep whatever IsSelected they had.
            item.IsSelected = true;
            await Navigator.NavigateAddExternalCalendar(new NavigationParameters
            {
                { nameof(ColorSelection), item },
                { "Name", _calendarName },
                { "Link", _calendarLink },
                { "Calendar", _calendar },
                { "Calendars", _calendars }
            });
        }

        #endregion

        #region Overrides

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // When the key is missing, the null-coalescing assignment below puts in an empty
            // collection. This ensures the commands never send back null for "Calendars".
            parameters.TryGetValue("Calendars", out _calendars);
            _calendars ??= new ObservableRangeCollection<ExternalCalendarModel>();

            _calendar = parameters.GetValue<ExternalCalendarModel>("Calendar");
            _currentColorSelection = parameters.GetValue<ColorSelection>("ColorSelection");

            _calendarName = parameters.GetValue<string>("Name");
            _calendarLink = parameters.GetValue<string>("Link");

            // Each entry is selected when its color equals the incoming one. For example, if the
            // incoming color is ExternalCalendarBlueColor, only the fifth entry, Blue, is
            // selected. If it matches none of the seven, no entry is selected. Display names come
            // from the localization service under the keys shown.
            ColorSelections = new ObservableRangeCollection<ColorSelection>
            {
                new ColorSelection {Color = Colors.ExternalCalendarYellowColor, Name = _localizationService.Translate("Yellow"), IsSelected = _currentColorSelection.Color == Colors.ExternalCalendarYellowColor},
                new ColorSelection {Color = Colors.ExternalCalendarOrangeColor, Name = _localizationService.Translate("Orange"), IsSelected = _currentColorSelection.Color == Colors.ExternalCalendarOrangeColor},
                new ColorSelection {Color = Colors.ExternalCalendarRedColor, Name = _localizationService.Translate("Red"), IsSelected = _currentColorSelection.Color == Colors.ExternalCalendarRedColor},
                new ColorSelection {Color = Colors.ExternalCalendarPinkColor, Name = _localizationService.Translate("Pink"), IsSelected = _currentColorSelection.Color == Colors.ExternalCalendarPinkColor},
                new ColorSelection {Color = Colors.ExternalCalendarBlueColor, Name = _localizationService.Translate("Blue"), IsSelected = _currentColorSelection.Color == Colors.ExternalCalendarBlueColor},
                new ColorSelection {Color = Colors.ExternalCalendarNavyColor, Name = _localizationService.Translate("Navy"), IsSelected = _currentColorSelection.Color == Colors.ExternalCalendarNavyColor},
                new ColorSelection {Color = Colors.ExternalCalendarGreenColor, Name = _localizationService.Translate("Green"), IsSelected = _currentColorSelection.Color == Colors.ExternalCalendarGreenColor},
            };
        }

        #endregion

    }
}
