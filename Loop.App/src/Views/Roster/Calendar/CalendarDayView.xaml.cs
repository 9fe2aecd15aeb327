/*
 * Shows one calendar day cell with up to a limited number of duty cards, a "+N" overflow frame, a
 * status icon and a circle mark. Property changes flow through OnPropertyChanged into UpdateDuties
 * and UpdateCalendarDay, which read the day's roster items and the bound filter. Duty card views
 * are pooled: DisposeDuties hides and resets every view, and UpdateDuties then re-shows the first
 * N, creating views only when the pool is too small. The overflow frame is built lazily the first
 * time extra duties exist and is afterwards only shown or hidden.
 */
using Loop.App.Views.Roster.Duties;
using Loop.Core.Roster.Models.Calendar;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.Personal;
using Loop.Framework.Commands;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace Loop.App.Views.Roster.Calendar
{
    public partial class CalendarDayView : ContentView
    {
        /// <summary>
        /// Used as the default value of MaxDuties.
        /// </summary>
        private const int DefaultMaxDuties = 4;
        /// <summary>
        /// Pool of duty card views that are never removed from the container; entry i displays
        /// filtered item i while it is visible.
        /// </summary>
        private List<DutyFrameView> _dutyViews;
        private List<IRosterItem> _filteredItems;
        /// <summary>
        /// Set once LoadViewMoreDutiesFrame has built and attached the frame, after which the frame
        /// is only toggled.
        /// </summary>
        private bool _isViewMoreDutiesFrameLoaded;
        private Frame _viewMoreDutiesFrame;
        private Label _viewMoreDutiesLabel;

        public static readonly BindableProperty CalendarDayProperty = BindableProperty.Create(
            nameof(CalendarDay), typeof(CalendarDay), typeof(CalendarDayView), null, BindingMode.OneWay);

        public static readonly BindableProperty FilterProperty = BindableProperty.Create(
            nameof(Filter), typeof(PersonalRosterFilter), typeof(CalendarDayView), null, BindingMode.OneWay);

        public static readonly BindableProperty DaySelectedCommandProperty = BindableProperty.Create(
            nameof(DaySelectedCommand), typeof(IAsyncCommand<CalendarDay>), typeof(CalendarDayView), null, BindingMode.OneWay);

        public static readonly BindableProperty DutySelectedCommandProperty = BindableProperty.Create(
            nameof(DutySelectedCommand), typeof(IAsyncCommand<IRosterItem>), typeof(CalendarDayView), null, BindingMode.OneWay);

        public static readonly BindableProperty HideMoreDutiesFrameProperty = BindableProperty.Create(
            nameof(HideMoreDutiesFrame), typeof(bool), typeof(CalendarDayView), false, BindingMode.OneWay);

        public static readonly BindableProperty IsShowMoreExpanderModeProperty = BindableProperty.Create(
            nameof(IsShowMoreExpanderMode), typeof(bool), typeof(CalendarDayView), false, BindingMode.OneWay);

        public static readonly BindableProperty MaxDutiesProperty = BindableProperty.Create(
            nameof(MaxDuties), typeof(int), typeof(CalendarDayView), DefaultMaxDuties, BindingMode.OneWay);

        /// <summary>
        /// OneWayToSource, so the view pushes the day's total duty count out to whatever is bound
        /// here rather than reading it.
        /// </summary>
        public static readonly BindableProperty DutyCountProperty = BindableProperty.Create(
            nameof(DutyCount), typeof(int), typeof(CalendarDayView), 0, BindingMode.OneWayToSource);


        public CalendarDayView()
        {
            InitializeComponent();

            _dutyViews = new List<DutyFrameView>();
            _filteredItems = new List<IRosterItem>();
        }


        public CalendarDay CalendarDay
        {
            get => (CalendarDay)GetValue(CalendarDayProperty);
            set => SetValue(CalendarDayProperty, value);
        }

        public PersonalRosterFilter Filter
        {
            get => (PersonalRosterFilter)GetValue(FilterProperty);
            set => SetValue(FilterProperty, value);
        }

        public IAsyncCommand<CalendarDay> DaySelectedCommand
        {
            get => (IAsyncCommand<CalendarDay>)GetValue(DaySelectedCommandProperty);
            set => SetValue(DaySelectedCommandProperty, value);
        }

        public IAsyncCommand<IRosterItem> DutySelectedCommand
        {
            get => (IAsyncCommand<IRosterItem>)GetValue(DutySelectedCommandProperty);
            set => SetValue(DutySelectedCommandProperty, value);
        }


        public bool HideMoreDutiesFrame
        {
            get => (bool)GetValue(HideMoreDutiesFrameProperty);
            set => SetValue(HideMoreDutiesFrameProperty, value);
        }

        public bool IsShowMoreExpanderMode
        {
            get => (bool)GetValue(IsShowMoreExpanderModeProperty);
            set => SetValue(IsShowMoreExpanderModeProperty, value);
        }

        public int MaxDuties
        {
            get => (int)GetValue(MaxDutiesProperty);
            set => SetValue(MaxDutiesProperty, value);
        }


        public int DutyCount
        {
            get => (int)GetValue(DutyCountProperty);
            set => SetValue(DutyCountProperty, value);
        }


        /// <summary>
        /// Routes each bindable property change to the refresh it needs. A Filter change applies
        /// the filter to the day's items before rebuilding the cards, so UpdateDuties reads
        /// filtered data. A CalendarDay change rebuilds without calling ApplyFilter.
        /// HideMoreDutiesFrame and IsShowMoreExpanderMode trigger nothing here and only take effect
        /// on the next UpdateDuties.
        /// </summary>
        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            switch (propertyName)
            {
                case nameof(CalendarDay):
                    UpdateDuties();
                    UpdateCalendarDay();
                    break;
                case nameof(Filter):
                    ApplyFilter();
                    UpdateDuties();
                    UpdateCalendarDay();
                    break;
                case nameof(DaySelectedCommand) or nameof(DutySelectedCommand):
                    UpdateCommands();
                    break;
                case nameof(MaxDuties):
                    UpdateDuties();
                    break;
            }
        }


        private void ApplyFilter()
        {
            // Does nothing when the day or its item collection is null.
            CalendarDay?.PersonalRosterItems?.Update(Filter);
        }


        /// <summary>
        /// Copies both commands onto every pooled view, hidden ones included, so reused views carry
        /// current commands.
        /// </summary>
        private void UpdateCommands()
        {
            foreach (var dutyView in _dutyViews)
            {
                dutyView.DaySelectedCommand = DaySelectedCommand;
                dutyView.DutySelectedCommand = DutySelectedCommand;
            }
        }

        /// <summary>
        /// Rebuilds the visible duty cards and the overflow frame from the current day, filter and
        /// MaxDuties. Every pooled view is first hidden and made input transparent, so views beyond
        /// the new visible count stay hidden.
        /// </summary>
        private void UpdateDuties()
        {
            DisposeDuties();
            _filteredItems = CalendarDay?.PersonalRosterItems?.GetFilteredItemsForCalendarDay(Filter, MaxDuties)?.ToList();

            // A null day, null item collection or empty filtered list leaves all cards hidden,
            // hides the overflow frame if it exists and reports zero duties.
            if (_filteredItems == null || !_filteredItems.Any())
            {
                if (_isViewMoreDutiesFrameLoaded)
                {
                    _viewMoreDutiesFrame.IsVisible = false;
                }
                DutyCount = 0;

                return;
            }

            // Reaching this line means the day and its items are non-null, so this total has a
            // value. It excludes availabilities and unavailabilities and is the number the "+N"
            // label counts against.
            var totalDutyCount = CalendarDay?.PersonalRosterItems?.GetPersonalRosterItemsCountWithoutAvailabilitiesAndUnAvailabilities(); 
            var (hasAdditionalDuties, viewableDutyCount) = GetDutiesVisibilityOptions(_filteredItems, totalDutyCount);

            for (var i = 0; i < viewableDutyCount; i++)
            {
                // Grows the pool only when the index passes its end. New views are appended to the
                // container after any children already there.
                if (_dutyViews.Count <= i)
                {
                    var dutyView = new DutyFrameView();
                    _dutyViews.Add(dutyView);
                    CalendarDayContainer.Children.Add(dutyView);
                }

                _dutyViews[i].IsVisible = true;
                _dutyViews[i].InputTransparent = false;
                _dutyViews[i].DaySelectedCommand = DaySelectedCommand;
                _dutyViews[i].DutySelectedCommand = DutySelectedCommand;
                // ElementAtOrDefault gives null when i is past the end of the filtered list, which
                // can happen in expander mode where the visible count comes from the total.
                _dutyViews[i].CalendarDayDuty = _filteredItems.ElementAtOrDefault(i);
            }

            DutyCount = totalDutyCount.GetValueOrDefault();

            // The frame is only built when extra duties exist and hiding is off, so a day without
            // overflow never creates it.
            if (!_isViewMoreDutiesFrameLoaded && hasAdditionalDuties && !HideMoreDutiesFrame)
            {
                LoadViewMoreDutiesFrame();
            }
            if (_viewMoreDutiesFrame != null && HideMoreDutiesFrame)
            {

                _viewMoreDutiesFrame.IsVisible = false;
            }
            else if (_isViewMoreDutiesFrameLoaded)
            {

                _viewMoreDutiesFrame.IsVisible = hasAdditionalDuties;
                _viewMoreDutiesFrame.InputTransparent = !hasAdditionalDuties;

                if (hasAdditionalDuties)
                {
                    // For example, 7 total duties with 4 cards shown gives "+3".
                    _viewMoreDutiesLabel.Text = $"+{totalDutyCount - viewableDutyCount}";
                }
            }
        }

        /// <summary>
        /// Builds the overflow label and frame from application resources and adds the frame to the
        /// container. Resource lookups throw if a key is missing, and the Color casts fail if a
        /// value is another type.
        /// </summary>
        private void LoadViewMoreDutiesFrame()
        {
            _viewMoreDutiesLabel = new Label
            {
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Center,
                FontFamily = Application.Current.Resources["InterSemiBold"] as OnPlatform<string>,
                FontSize = 12,
                LineBreakMode = LineBreakMode.TailTruncation,
                TextColor = (Color)Application.Current.Resources["DarkerGreyText"]
            };

            _viewMoreDutiesFrame = new Frame
            {
                BackgroundColor = (Color)Application.Current.Resources["LightGreyColor"],
                CornerRadius = 5f,
                Padding = new Thickness(5, 0),
                Margin = new Thickness(1),
                HasShadow = false,
                IsClippedToBounds = true,
                IsVisible = true,
                VerticalOptions = LayoutOptions.EndAndExpand,
                Content = _viewMoreDutiesLabel
            };

            CalendarDayContainer.Children.Add(_viewMoreDutiesFrame);

            _isViewMoreDutiesFrameLoaded = true;
        }

        /// <summary>
        /// Refreshes the cell's opacity, status icon and circle mark. It returns early on a null
        /// day and leaves the previous state as it was.
        /// </summary>
        private void UpdateCalendarDay()
        {
            if (CalendarDay == null)
            {
                return;
            }

            // Days outside the displayed month are drawn at 60% opacity.
            CalendarDayContainer.Opacity = CalendarDay.IsWithinMonth ? 1 : 0.6;

            // Availabilities take precedence. The unavailability icon shows only when the filter
            // also asks for availabilities excluding bank; otherwise the label is hidden.
            if (CalendarDay.PersonalRosterItems?.HasAvailabilities ?? false)
            {
                StatusLabel.Text = "\uE5CA";
                StatusLabel.TextColor = (Color)Application.Current.Resources["CheckMarkColor"];
                StatusLabel.IsVisible = true;
            }
            else if ((CalendarDay.PersonalRosterItems?.HasUnAvailabilities ?? false) &&
                     (Filter?.ShowAvailabilitiesExcludingBank ?? false))
            {
                StatusLabel.Text = "\uE14B";
                StatusLabel.TextColor = (Color)Application.Current.Resources["XMarkColor"];
                StatusLabel.IsVisible = true;
            }
            else
            {
                StatusLabel.IsVisible = false;
            }

            // Shows the circle only on bank holidays, and only when the filter asks for booked
            // duties and unavailabilities. A null filter hides it.
            CircleMark.IsVisible = CalendarDay.IsBankHoliday &&
                                   (Filter?.ShowBookedDutiesAndUnAvailabilities ?? false);
        }

        /// <summary>
        /// Returns whether an overflow indicator is needed and how many cards to show. A null total
        /// counts as 0.
        /// </summary>
        private Tuple<bool, int> GetDutiesVisibilityOptions(IEnumerable<IRosterItem> rosterItems, int? totalCount)
        {
            // Expander mode shows min(total, MaxDuties) cards and never reports extra duties. For
            // example, total 6 and MaxDuties 4 gives (false, 4).
            if (IsShowMoreExpanderMode)
            {
                var viewableRosterItemCount = Math.Min(totalCount.GetValueOrDefault(), MaxDuties);

                return new Tuple<bool, int>(false, viewableRosterItemCount);
            }

            // Otherwise, cards are fitted by row height: large cards take 1.5 rows and others take
            // 1. An item is counted while the running total stays below 5.5. The total only grows,
            // so once it reaches 5.5, no later item is counted. Four normal items then a large one
            // give 4 then 5.5, so 4 are shown; five normal items give 5.
            var viewableItemCount = 0;
            double totalDutyRowCount = 0;

            foreach (var rosterItem in rosterItems)
            {
                if (IsLargeBlob(rosterItem))
                {
                    totalDutyRowCount += 1.5;
                }
                else
                {
                    totalDutyRowCount++;
                }

                if (totalDutyRowCount <= 4.5 || totalDutyRowCount < 5.5)
                {
                    viewableItemCount++;
                }
            }

            // Extra duties exist when the overall total exceeds the number that fit. For example,
            // total 7 and 4 shown gives (true, 4).
            return new Tuple<bool, int>(totalCount.GetValueOrDefault() > viewableItemCount, viewableItemCount);
        }

        /// <summary>
        /// Self bookings, with or without a reason, are never large. Other items are large only
        /// when they are DutyModel instances that have a unit name, adjusted times, a post-approval
        /// change or an active swap request.
        /// </summary>
        private static bool IsLargeBlob(IRosterItem rosterItem)
        {
            if (rosterItem.RosterItemType == RosterItemType.SelfBooking ||
                rosterItem.RosterItemType == RosterItemType.SelfBookingWithNoReason)
            {
                return false;
            }

            return rosterItem is DutyModel duty &&
                   (!string.IsNullOrWhiteSpace(duty.UnitNameForDutyCard) ||
                    duty.HasAdjustedTimes ||
                    duty.HasChangedPostRosterApproval ||
                    duty.HasActiveSwapRequest);
        }

        /// <summary>
        /// Views are hidden rather than removed so UpdateDuties can reuse them. InputTransparent
        /// keeps hidden views from taking taps.
        /// </summary>
        private void DisposeDuties()
        {
            foreach (var dutyView in _dutyViews)
            {
                dutyView.Reset();
                dutyView.InputTransparent = true;
                dutyView.IsVisible = false;
            }
        }
    }
}
