/*
 * Lays out a day header as a horizontal row of title label, subtitle label and plus button. None
 * of the bindable properties has its own change callback. Instead OnPropertyChanged reruns Update
 * after any property change, and Update recomputes text, visibility and colour from all current
 * values at once. The button's click handler picks the same command that Update used to decide its
 * visibility and passes the header's BindingContext to it.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace Loop.App.Views.Roster
{
    /// <summary>
    /// The header of a day in the roster lists: the date, and beside it either a plain subtitle
    /// (a holiday's name) or the two formatted spans ("Week" and its number). A timesheet or call
    /// out day gets a plus button that runs its add command with the day.
    /// </summary>
    public class RosterDateHeaderView : ContentView
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(RosterDateHeaderView));
        public static readonly BindableProperty SubTitleProperty = BindableProperty.Create(nameof(SubTitle), typeof(string), typeof(RosterDateHeaderView));
        public static readonly BindableProperty SubTitleSpan1Property = BindableProperty.Create(nameof(SubTitleSpan1), typeof(string), typeof(RosterDateHeaderView));
        public static readonly BindableProperty SubTitleSpan2Property = BindableProperty.Create(nameof(SubTitleSpan2), typeof(string), typeof(RosterDateHeaderView));
        /// <summary>
        /// Defaults to true, so the spans are used whenever SubTitle is left empty.
        /// </summary>
        public static readonly BindableProperty IsSubTitleFormattedProperty = BindableProperty.Create(nameof(IsSubTitleFormatted), typeof(bool), typeof(RosterDateHeaderView), true);
        public static readonly BindableProperty IsTitleVisibleProperty = BindableProperty.Create(nameof(IsTitleVisible), typeof(bool), typeof(RosterDateHeaderView), true);
        public static readonly BindableProperty IsHolidayProperty = BindableProperty.Create(nameof(IsHoliday), typeof(bool), typeof(RosterDateHeaderView), false);
        public static readonly BindableProperty IsTimesheetDutyProperty = BindableProperty.Create(nameof(IsTimesheetDuty), typeof(bool), typeof(RosterDateHeaderView), false);
        public static readonly BindableProperty IsCallOutProperty = BindableProperty.Create(nameof(IsCallOut), typeof(bool), typeof(RosterDateHeaderView), false);
        public static readonly BindableProperty AddCallOutCommandProperty = BindableProperty.Create(nameof(AddCallOutCommand), typeof(ICommand), typeof(RosterDateHeaderView));
        public static readonly BindableProperty AddTimesheetCommandProperty = BindableProperty.Create(nameof(AddTimesheetCommand), typeof(ICommand), typeof(RosterDateHeaderView));

        private readonly Label _titleLabel;
        private readonly Label _subTitleLabel;
        private readonly Button _addButton;

        public RosterDateHeaderView()
        {
            _titleLabel = new Label { FontSize = 14, FontAttributes = FontAttributes.Bold, VerticalTextAlignment = TextAlignment.Center };
            // EndAndExpand pushes the subtitle, and the button after it, to the row's right end.
            _subTitleLabel = new Label { FontSize = 13, HorizontalOptions = LayoutOptions.EndAndExpand, VerticalTextAlignment = TextAlignment.Center };
            // Hidden until Update finds the command the button would run.
            _addButton = new Button { Text = "+", IsVisible = false, WidthRequest = 40, HorizontalOptions = LayoutOptions.End };
            _addButton.Clicked += (sender, args) =>
            {
                // Call out takes precedence over timesheet, matching the visibility rule in
                // Update. A null command or a false CanExecute makes the tap do nothing.
                var command = IsCallOut ? AddCallOutCommand : AddTimesheetCommand;
                if (command?.CanExecute(BindingContext) == true)
                {
                    command.Execute(BindingContext);
                }
            };

            Padding = new Thickness(12, 8);
            Content = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { _titleLabel, _subTitleLabel, _addButton }
            };
            // Makes the header reflect the property defaults once construction finishes.
            Update();
        }

        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }
        public string SubTitle { get => (string)GetValue(SubTitleProperty); set => SetValue(SubTitleProperty, value); }
        public string SubTitleSpan1 { get => (string)GetValue(SubTitleSpan1Property); set => SetValue(SubTitleSpan1Property, value); }
        public string SubTitleSpan2 { get => (string)GetValue(SubTitleSpan2Property); set => SetValue(SubTitleSpan2Property, value); }
        public bool IsSubTitleFormatted { get => (bool)GetValue(IsSubTitleFormattedProperty); set => SetValue(IsSubTitleFormattedProperty, value); }
        public bool IsTitleVisible { get => (bool)GetValue(IsTitleVisibleProperty); set => SetValue(IsTitleVisibleProperty, value); }
        public bool IsHoliday { get => (bool)GetValue(IsHolidayProperty); set => SetValue(IsHolidayProperty, value); }
        public bool IsTimesheetDuty { get => (bool)GetValue(IsTimesheetDutyProperty); set => SetValue(IsTimesheetDutyProperty, value); }
        public bool IsCallOut { get => (bool)GetValue(IsCallOutProperty); set => SetValue(IsCallOutProperty, value); }
        public ICommand AddCallOutCommand { get => (ICommand)GetValue(AddCallOutCommandProperty); set => SetValue(AddCallOutCommandProperty, value); }
        public ICommand AddTimesheetCommand { get => (ICommand)GetValue(AddTimesheetCommandProperty); set => SetValue(AddTimesheetCommandProperty, value); }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            // Changes raised before the constructor has assigned the labels are skipped, because
            // Update dereferences them. After that, any property change, inherited ones included,
            // reaches Update.
            if (_titleLabel != null)
            {
                Update();
            }
        }

        private void Update()
        {
            _titleLabel.Text = Title;
            _titleLabel.IsVisible = IsTitleVisible;
            // Holiday dates use a fixed colour; other dates are black.
            _titleLabel.TextColor = IsHoliday ? Color.FromHex("#AE68D3") : Color.Black;
            // When formatting is on and SubTitle is empty, the spans are joined by a space and
            // trimmed: "Week" and "12" give "Week 12", and a null second span gives "Week". A
            // non-empty SubTitle, or formatting off, shows SubTitle as it is.
            _subTitleLabel.Text = IsSubTitleFormatted && string.IsNullOrEmpty(SubTitle)
                ? $"{SubTitleSpan1} {SubTitleSpan2}".Trim()
                : SubTitle;
            // When IsCallOut is set, the button depends only on AddCallOutCommand, whatever
            // IsTimesheetDuty says. Otherwise it needs both IsTimesheetDuty and
            // AddTimesheetCommand.
            _addButton.IsVisible = IsCallOut ? AddCallOutCommand != null : IsTimesheetDuty && AddTimesheetCommand != null;
        }
    }
}
