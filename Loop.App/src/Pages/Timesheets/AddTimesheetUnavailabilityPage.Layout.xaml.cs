/*
 * Builds the unavailability form in code: a title bar, a refreshable scrolling form whose time
 * pickers or days entry show according to the bound IsPartialDay and IsFullDay flags, and an add
 * button.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Loop.App.Utilities;
using Loop.App.Styling;
using Loop.App.Controls;
using Loop.App.Views.Common;
using Loop.App.Views.Leave;
using Loop.App.Views.Timesheets;
using Loop.App.Pages;

namespace Loop.App.Pages.Timesheets {

    [XamlFilePathAttribute("Pages/Timesheets/AddTimesheetUnavailabilityPage.xaml")]
    public partial class AddTimesheetUnavailabilityPage : BaseContentPage {

        private void InitializeComponent() {
            var styles = new ResourceDictionary();
            styles.MergedDictionaries.Add(new RosteringStyles());
            Resources.Add(styles);

            var pickerStyle = new Style(typeof(TimePicker));
            pickerStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.StartAndExpand });
            pickerStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(0, 5, 0, 0) });
            pickerStyle.Setters.Add(new Setter { Property = TimePicker.FontSizeProperty, Value = 16d });
            pickerStyle.Setters.Add(new Setter { Property = TimePicker.TextColorProperty, Value = GetResource("DarkTextColor") });
            Resources.Add("PickerStyle", pickerStyle);

            var rootGrid = new Grid {
                RowSpacing = 0,
                RowDefinitions = {
                    new RowDefinition { Height = new GridLength(50) },
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = new GridLength(10) }
                }
            };

            var backButton = new ImageButton();
            backButton.SetValue(Xamarin.Forms.AutomationProperties.NameProperty, Loop.App.Utilities.AutomationProperties.BackButton);
            backButton.SetBinding(ImageButton.CommandProperty, "CancelCommand");
            backButton.Style = (Style)GetResource("IconBackImageButtonStyle");

            var titleView = new CustomTitleView();
            titleView.SetValue(Grid.RowProperty, 0);
            titleView.SetValue(CustomTitleView.HasUnderlineProperty, true);
            titleView.Title = Translate("UnavailabilityDetails");
            titleView.SetValue(CustomTitleView.LeadingViewProperty, backButton);
            rootGrid.Children.Add(titleView);

            var refreshView = new RefreshView();
            refreshView.SetBinding(RefreshView.CommandProperty, "RefreshCommand");
            refreshView.SetValue(Grid.RowProperty, 1);
            refreshView.SetBinding(RefreshView.IsRefreshingProperty, "IsRefreshing");

            var stackLayout = new StackLayout {
                Padding = new Thickness(16, 10),
                Spacing = 25
            };

            var dayTypeGrid = new Grid {
                ColumnDefinitions = {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Auto }
                }
            };
            var radioButtonStyle = new Style(typeof(RadioButton));
            radioButtonStyle.Setters.Add(new Setter {
                Property = VisualStateManager.VisualStateGroupsProperty,
                Value = new VisualStateGroupList {
                    new VisualStateGroup {
                        States = { new VisualState { Name = "Checked" } }
                    }
                }
            });
            dayTypeGrid.Resources.Add(radioButtonStyle);

            var fullDayRadioButton = new CustomRadioButton();
            fullDayRadioButton.SetValue(CustomRadioButton.ColorProperty, Color.DarkViolet);
            fullDayRadioButton.Content = "Full Day(s)";
            fullDayRadioButton.FontSize = 14;
            fullDayRadioButton.GroupName = "DayType";
            fullDayRadioButton.HeightRequest = 30;
            fullDayRadioButton.SetBinding(RadioButton.IsCheckedProperty, "IsFullDay");
            dayTypeGrid.Children.Add(fullDayRadioButton);

            var partialDayRadioButton = new CustomRadioButton();
            partialDayRadioButton.SetValue(CustomRadioButton.ColorProperty, Color.DarkViolet);
            partialDayRadioButton.Content = "Partial Day";
            partialDayRadioButton.FontSize = 14;
            partialDayRadioButton.SetValue(Grid.ColumnProperty, 1);
            partialDayRadioButton.GroupName = "DayType";
            partialDayRadioButton.HeightRequest = 30;
            partialDayRadioButton.SetBinding(RadioButton.IsCheckedProperty, "IsPartialDay");
            partialDayRadioButton.Margin = new Thickness(15, 0, 0, 0);
            dayTypeGrid.Children.Add(partialDayRadioButton);
            stackLayout.Children.Add(dayTypeGrid);

            var reasonSection = new ClickableSectionView();
            reasonSection.SetBinding(ClickableSectionView.ClickCommandProperty, "ShowReasonsCommand");
            reasonSection.SetValue(Xamarin.Forms.Layout.PaddingProperty, new Thickness(0));
            reasonSection.Placeholder = Translate("Select");
            reasonSection.SetBinding(ClickableSectionView.TextProperty, new Binding("SelectedUnavailability.Name", BindingMode.TwoWay));
            reasonSection.Title = Translate("Reason");
            reasonSection.VerticalOptions = LayoutOptions.Start;
            reasonSection.Margin = Device.RuntimePlatform == Device.iOS
                ? new Thickness(0)
                : Device.RuntimePlatform == Device.Android ? new Thickness(0, 5) : default(Thickness);
            stackLayout.Children.Add(reasonSection);

            var startTimeLabel = new Label();
            startTimeLabel.SetBinding(VisualElement.IsEnabledProperty, "IsPartialDay");
            startTimeLabel.SetBinding(VisualElement.IsVisibleProperty, "IsPartialDay");
            startTimeLabel.Margin = new Thickness(0, 0, 0, -20);
            startTimeLabel.Style = (Style)GetResource("FormTitleLabelStyle");
            startTimeLabel.Text = Translate("StartTime");
            stackLayout.Children.Add(startTimeLabel);

            var startTimePicker = new BorderlessTimePicker();
            startTimePicker.SetBinding(VisualElement.IsEnabledProperty, "IsPartialDay");
            startTimePicker.SetBinding(VisualElement.IsVisibleProperty, "IsPartialDay");
            startTimePicker.SetBinding(TimePicker.TimeProperty, "StartTime");
            stackLayout.Children.Add(startTimePicker);

            var startTimeSeparator = new ListSeparatorLineView();
            startTimeSeparator.SetBinding(VisualElement.IsVisibleProperty, "IsPartialDay");
            startTimeSeparator.Margin = new Thickness(0, -15, 0, 0);
            startTimeSeparator.VerticalOptions = LayoutOptions.Start;
            stackLayout.Children.Add(startTimeSeparator);

            var endTimeLabel = new Label();
            endTimeLabel.SetBinding(VisualElement.IsEnabledProperty, "IsPartialDay");
            endTimeLabel.SetBinding(VisualElement.IsVisibleProperty, "IsPartialDay");
            endTimeLabel.Margin = new Thickness(0, 0, 0, -20);
            endTimeLabel.Style = (Style)GetResource("FormTitleLabelStyle");
            endTimeLabel.Text = Translate("EndTime");
            stackLayout.Children.Add(endTimeLabel);

            var endTimePicker = new BorderlessTimePicker();
            endTimePicker.SetBinding(VisualElement.IsEnabledProperty, "IsPartialDay");
            endTimePicker.SetBinding(VisualElement.IsVisibleProperty, "IsPartialDay");
            endTimePicker.SetBinding(TimePicker.TimeProperty, "EndTime");
            stackLayout.Children.Add(endTimePicker);

            var endTimeSeparator = new ListSeparatorLineView();
            endTimeSeparator.SetBinding(VisualElement.IsVisibleProperty, "IsPartialDay");
            endTimeSeparator.Margin = new Thickness(0, -15, 0, 0);
            endTimeSeparator.VerticalOptions = LayoutOptions.Start;
            stackLayout.Children.Add(endTimeSeparator);

            var daysLabel = new Label();
            daysLabel.SetBinding(VisualElement.IsEnabledProperty, "IsFullDay");
            daysLabel.SetBinding(VisualElement.IsVisibleProperty, "IsFullDay");
            daysLabel.Margin = new Thickness(0, 0, 0, -20);
            daysLabel.Style = (Style)GetResource("FormTitleLabelStyle");
            daysLabel.Text = Translate("Days");
            stackLayout.Children.Add(daysLabel);

            var daysEntry = new BorderlessEntry();
            daysEntry.FontFamily = (string)GetResource("InterRegular");
            daysEntry.FontSize = 14;
            daysEntry.SetBinding(VisualElement.IsEnabledProperty, "IsFullDay");
            daysEntry.SetBinding(VisualElement.IsVisibleProperty, "IsFullDay");
            daysEntry.Keyboard = Keyboard.Numeric;
            daysEntry.MaxLength = 2;
            daysEntry.PlaceholderColor = (Color)GetResource("DarkGreyText");
            daysEntry.SetBinding(Entry.TextProperty, new Binding("Days", BindingMode.TwoWay));
            stackLayout.Children.Add(daysEntry);

            var daysSeparator = new ListSeparatorLineView();
            daysSeparator.SetBinding(VisualElement.IsVisibleProperty, "IsFullDay");
            daysSeparator.Margin = new Thickness(0, -15, 0, 0);
            daysSeparator.VerticalOptions = LayoutOptions.Start;
            stackLayout.Children.Add(daysSeparator);

            var addButton = new Button();
            addButton.BackgroundColor = (Color)GetResource("LightBlue");
            addButton.SetBinding(Button.CommandProperty, "AddUnavailabilityCommand");
            addButton.CornerRadius = 10;
            addButton.FontFamily = (string)GetResource("InterSemiBold");
            addButton.HeightRequest = 45;
            addButton.SetBinding(VisualElement.IsEnabledProperty, new Binding("BindingContext.IsAddButtonEnabled", source: this));
            addButton.Margin = new Thickness(0);
            addButton.Text = Translate("AddUnavailability");
            addButton.TextColor = (Color)GetResource("WhiteColor");
            addButton.VerticalOptions = LayoutOptions.EndAndExpand;
            stackLayout.Children.Add(addButton);

            var scrollView = new ScrollView { Content = stackLayout };
            refreshView.Content = scrollView;
            rootGrid.Children.Add(refreshView);

            var activityIndicator = new ActivityIndicator();
            activityIndicator.SetValue(Grid.RowSpanProperty, 3);
            rootGrid.Children.Add(activityIndicator);

            Content = rootGrid;
        }

        /// <summary>
        /// Page resources are checked before the application's, and a key missing from both makes
        /// the indexer throw.
        /// </summary>
        private object GetResource(string key) {
            if (!Resources.TryGetValue(key, out var value)) {
                value = Application.Current.Resources[key];
            }
            // A per-platform value (the fonts) gives this platform's, as it does in XAML.
            return value is OnPlatform<string> font ? (string)font : value;
        }

        /// <summary>
        /// Runs the XAML translate extension directly, with no service provider.
        /// </summary>
        private static string Translate(string key) {
            return (string)((IMarkupExtension)new TranslateExtension { Text = key }).ProvideValue(null);
        }
    }
}
