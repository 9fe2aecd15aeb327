/*
 * Renders one roster item as a calendar card, whether it is a duty, an absence or an external
 * calendar event. Setting CalendarDayDuty runs a static change handler that recolours the frame
 * and fills in, shows or hides the labels and icons in code rather than through bindings. The
 * background colour depends on where the card sits in the visual tree: swap calendar views grey
 * out duties that can't be swapped, a swap candidate list hides the card, and everywhere else a
 * roster colour helper decides. Reset blanks a reused card before it gets a new item.
 */
using Loop.App.Styling;
using Loop.Presentation.Styling;
using Loop.App.Utilities;
using Loop.App.Views.Swaps;
using Loop.App.Views.Swaps.SwapPotentialCandidates;
using Loop.Core.Roster.Models.Calendar;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.ExternalCalendar;
using Loop.Core.Roster.Models.Personal;
using Loop.Framework.Commands;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Roster.Duties
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DutyFrameView : ContentView
    {
        /// <summary>
        /// Only this property has a change callback, so assigning an item is what drives every
        /// visual update on the card.
        /// </summary>
        public static readonly BindableProperty CalendarDayDutyProperty = BindableProperty.Create(nameof(CalendarDayDuty), typeof(IRosterItem), typeof(DutyFrameView), null, BindingMode.OneWay, propertyChanged: OnCalendarDayDutyChanged);
        public static readonly BindableProperty DaySelectedCommandProperty = BindableProperty.Create(nameof(DaySelectedCommand), typeof(IAsyncCommand<CalendarDay>), typeof(DutyFrameView), null, BindingMode.OneWay);
        public static readonly BindableProperty DutySelectedCommandProperty = BindableProperty.Create(nameof(DutySelectedCommand), typeof(IAsyncCommand<IRosterItem>), typeof(DutyFrameView), null, BindingMode.OneWay);

        public DutyFrameView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Some controls within the card don't behave with binding so this a constructor method to initialize properties in the code behind.
        /// This also clears bindingContext on the frame control so no access can be made to actions within the card while the frame control is empty.
        /// </summary>
        public void Reset()
        {
            // Setting this to null still runs OnCalendarDayDutyChanged, but that handler ignores
            // anything that isn't an IRosterItem, so the explicit clearing below is what actually
            // blanks the card. Nulling it also means a later assignment of the same item counts as
            // a change and fires the handler again.
            CalendarDayDuty = null;
            DaySelectedCommand = null;
            DutySelectedCommand = null;

            DutyNameLabel.Text = string.Empty;
            DutyNameLabel.TextDecorations = TextDecorations.None;
            // Label and icon visibility, border colour and label text colour are left as they are
            // here; they change only when the change handler next sets them.
            SelectedDutyFrame.BackgroundColor = Color.White;
            DutyFrame.BackgroundColor = Color.White;
            DutyFrame.BindingContext = null;
            BindingContext = null;
        }

        public IRosterItem CalendarDayDuty
        {
            get { return (IRosterItem)GetValue(CalendarDayDutyProperty); }
            set { SetValue(CalendarDayDutyProperty, value); }
        }

        public IAsyncCommand<CalendarDay> DaySelectedCommand
        {
            get { return (IAsyncCommand<CalendarDay>)GetValue(DaySelectedCommandProperty); }
            set { SetValue(DaySelectedCommandProperty, value); }
        }

        public IAsyncCommand<IRosterItem> DutySelectedCommand
        {
            get { return (IAsyncCommand<IRosterItem>)GetValue(DutySelectedCommandProperty); }
            set { SetValue(DutySelectedCommandProperty, value); }
        }

        /// <summary>
        /// A null or non-roster new value does nothing, which leaves the card showing its previous
        /// content.
        /// </summary>
        private static void OnCalendarDayDutyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is DutyFrameView dutyFrameView)
            {
                if (newValue is IRosterItem rosterItem)
                {
                    // Worked out first, and may hide this whole view as a side effect when it sits
                    // inside a swap candidate list.
                    dutyFrameView.DutyFrame.BackgroundColor = GetBackgroundColorForRosterItem(rosterItem, dutyFrameView);

                    // External calendar events get a border in the event's own colour and black
                    // text; every other item type gets a transparent border and white text.
                    if (rosterItem.RosterItemType == RosterItemType.ExternalCalendarEvent && rosterItem is ExternalCalendarEventDutyModel externalCalendarItem)
                    {
                        dutyFrameView.DutyFrame.BorderColor = externalCalendarItem.Color;
                        dutyFrameView.DutyNameLabel.TextColor = Color.Black;
                    }
                    else
                    {
                        dutyFrameView.DutyFrame.BorderColor = Color.Transparent;
                        dutyFrameView.DutyNameLabel.TextColor = Color.White;
                    }

                    // For an absence the title and its decoration are set; activity, unit,
                    // location, time and icon views are hidden.
                    if (rosterItem.RosterItemType == RosterItemType.UnAvailabilityForPerson)
                    {
                        // If the item isn't actually an UnAvailabilityForPerson, the cast yields
                        // null and the title becomes null.
                        var unavailabilityItem = rosterItem as UnAvailabilityForPerson;
                        dutyFrameView.DutyNameLabel.Text = unavailabilityItem?.Title;
                        dutyFrameView.DutyNameLabel.TextDecorations = TextDecorations.None;
                        dutyFrameView.DutyActivityLabel.IsVisible = false;
                        dutyFrameView.UnitNameLabel.IsVisible = false;
                        dutyFrameView.LocationNameLabel.IsVisible = false;
                        dutyFrameView.AdjustedTimeLabel.IsVisible = false;
                        dutyFrameView.ChangedPostRosterApprovalIcon.IsVisible = false;
                        dutyFrameView.PendingSwapIcon.IsVisible = false;
                        dutyFrameView.TemporaryStaffingDutyIcon.IsVisible = false;
                    }
                    else if (newValue is DutyModel dutyItem)
                    {
                        // The accessibility name joins the duty-id marker, the Id, the start
                        // marker and the start time, formatted as day/month/year with 24-hour
                        // hours and minutes.
                        dutyFrameView.DutyFrame.SetValue(Xamarin.Forms.AutomationProperties.NameProperty, $"{Loop.App.Utilities.AutomationProperties.DutyId}{dutyItem.Id}{Loop.App.Utilities.AutomationProperties.Start}{dutyItem.StartDate:dd/MM/yyyy HH:mm}");
                        dutyFrameView.DutyNameLabel.Text = dutyItem.GetShortTitle();
                        dutyFrameView.DutyActivityLabel.Text = dutyItem.ActivityName;
                        dutyFrameView.DutyActivityLabel.IsVisible = dutyItem.IsActivityNameVisible;
                        // Any one of the three cancelled conditions strikes the title through.
                        dutyFrameView.DutyNameLabel.TextDecorations = (dutyItem.IsCancelled || dutyItem.RosterItemType == RosterItemType.HistoricalCancelledDuty || dutyItem.IsCancelledOrDenied ? TextDecorations.Strikethrough : TextDecorations.None);

                        // The unit name wins over the location: with a blank unit and a location
                        // of "Ward", only LocationNameLabel shows; with both filled in, only
                        // UnitNameLabel shows.
                        var unitNameIsNull = string.IsNullOrWhiteSpace(dutyItem.UnitNameForDutyCard);
                        var hasLocationName = !string.IsNullOrWhiteSpace(dutyItem.RosterLocationDetails.LocationName);

                        dutyFrameView.UnitNameLabel.IsVisible = !unitNameIsNull;
                        dutyFrameView.UnitNameLabel.Text = dutyFrameView.UnitNameLabel.IsVisible ? dutyItem.UnitNameForDutyCard : null;

                        dutyFrameView.LocationNameLabel.IsVisible = unitNameIsNull && hasLocationName;
                        // The location text is assigned even when the label stays hidden.
                        dutyFrameView.LocationNameLabel.Text = dutyItem.RosterLocationDetails.LocationName;

                        dutyFrameView.AdjustedTimeLabel.IsVisible = dutyItem.HasAdjustedTimes;
                        // Shown only for duties whose times were adjusted, and then it displays
                        // the StartTime string.
                        dutyFrameView.AdjustedTimeLabel.Text = dutyFrameView.AdjustedTimeLabel.IsVisible ? dutyItem.StartTime : null;

                        dutyFrameView.ChangedPostRosterApprovalIcon.IsVisible = dutyItem.HasChangedPostRosterApproval;
                        dutyFrameView.PendingSwapIcon.IsVisible = dutyItem.HasActiveSwapRequest;
                        // Bank and agency duties share one icon, and the fill colour comes from
                        // the helper given both flags.
                        dutyFrameView.TemporaryStaffingDutyIcon.IsVisible = dutyItem.IsBankDuty || dutyItem.IsAgencyDuty;

                        if (dutyFrameView.TemporaryStaffingDutyIcon.IsVisible)
                        {
                            // The fill is set only while the icon is visible, so a hidden icon
                            // keeps whatever brush it had before.
                            dutyFrameView.TemporaryStaffingDutyIcon.Fill = new SolidColorBrush(RosterColorHelper.TemporaryStaffDutyIconColor(dutyItem.IsBankDuty, dutyItem.IsAgencyDuty));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks the Parent chain all the way to the root and checks each ancestor. A swap calendar
        /// or swap week ancestor returns DisabledGray straight away for a DutyModel that isn't
        /// swap-eligible; otherwise the loop carries on.
        /// </summary>
        private static Color GetBackgroundColorForRosterItem(IRosterItem rosterItem, DutyFrameView dutyFrameView)
        {
            for (var parent = dutyFrameView.Parent; parent != null; parent = parent.Parent)
            {
                //Check if we are currently on the swap calendar
                if (parent is SwapsCalendarView || parent is SwapsWeekView)
                {
                    //Check if the duty is a potential upcoming swap and not enabled for swap
                    if (rosterItem is DutyModel duty && !duty.IsSwapEligible)
                    {
                        //Make it greyed out
                        return (Color)Application.Current.Resources["DisabledGray"];
                    }

                }
                else if (parent is SwapCandidatesListView)
                {
                    if (dutyFrameView is View view)
                    {
                        // Inside a candidate list the card hides itself, and the loop continues,
                        // so a swap calendar further up can still return grey.
                        view.IsVisible = false;
                    }
                }
            }

            // Reached when no swap view ancestor returned grey, including after the card has been
            // hidden in a candidate list.
            return RosterColorHelper.GetRosterItemColor(rosterItem);
        }
    }
}
