/*
 * Builds the add-call-out page's view tree in code: a three-row root grid holding a title bar, a
 * scrolling pull-to-refresh form with Cancel and Save buttons, and an activity indicator and
 * offline message spanning all rows. Controls bind by property-name strings to the binding
 * context, so the view model must expose those names.
 */
using System;
using Loop.App.Controls;
using Loop.App.Converters;
using Loop.App.Styling;
using Loop.App.Utilities;
using Loop.App.Views.CallOuts;
using Loop.App.Views.Common;
using Loop.App.ViewModels.CallOuts;
using Loop.App.Views.Leave;
using Loop.Core.Roster.Models.Duties;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.CallOuts
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddNewCallOutPage : BaseContentPage
    {
        /// <summary>
        /// The style dictionary goes into Resources first so that later GetResource lookups can
        /// find its styles.
        /// </summary>
        private void InitializeComponent()
        {
            var styles = new ResourceDictionary();
            styles.MergedDictionaries.Add(new RosteringStyles());
            Resources.Add(styles);

            var dateConverter = new LocalizedLongDateWithDayConverter();
            Resources.Add("LocalizedLongDateWithDayConverter", dateConverter);

            var rootGrid = new Grid
            {
                RowSpacing = 0,
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(50) },
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = new GridLength(10) }
                }
            };

            // Title bar with back button
            var backButton = new ImageButton
            {
                AutomationId = Utilities.AutomationProperties.BackButton,
                Style = GetResource<Style>("IconBackImageButtonStyle")
            };
            backButton.SetValue(Xamarin.Forms.AutomationProperties.NameProperty, Utilities.AutomationProperties.BackButton);
            backButton.SetBinding(ImageButton.CommandProperty, "BaseNavigateBackCommand");

            var titleView = new CustomTitleView
            {
                Title = Translate("AddCallOut")
            };
            Grid.SetRow(titleView, 0);
            titleView.SetValue(CustomTitleView.HasUnderlineProperty, true);
            titleView.SetValue(CustomTitleView.LeadingViewProperty, backButton);
            rootGrid.Children.Add(titleView);

            // Day navigation
            var previousDayButton = new ImageButton
            {
                Margin = new Thickness(0, 0, 10, 0),
                HorizontalOptions = LayoutOptions.Center,
                Source = GetResource<ImageSource>("IconBackGreyColor"),
                Style = GetResource<Style>("IconImageButtonStyle"),
                VerticalOptions = LayoutOptions.Center
            };
            previousDayButton.SetBinding(ImageButton.CommandProperty, "PreviousDayCommand");

            var dateLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            dateLabel.SetBinding(Label.TextProperty, "Date", converter: dateConverter);

            var nextDayButton = new ImageButton
            {
                Margin = new Thickness(10, 0, 0, 0),
                HorizontalOptions = LayoutOptions.Center,
                Source = GetResource<ImageSource>("IconForwardGreyColor"),
                Style = GetResource<Style>("IconImageButtonStyle"),
                VerticalOptions = LayoutOptions.Center
            };
            nextDayButton.SetBinding(ImageButton.CommandProperty, "NextDayCommand");

            var dayNavigation = new StackLayout
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Orientation = StackOrientation.Horizontal
            };
            dayNavigation.Children.Add(previousDayButton);
            dayNavigation.Children.Add(dateLabel);
            dayNavigation.Children.Add(nextDayButton);

            var dayBar = new StackLayout
            {
                BackgroundColor = GetResource<Color>("LightGreyColor"),
                HeightRequest = 40,
                Orientation = StackOrientation.Horizontal
            };
            dayBar.Children.Add(dayNavigation);

            // From / To times
            var fromColumn = CreateTimeColumn("From", "From");
            Grid.SetColumn(fromColumn, 0);
            var toColumn = CreateTimeColumn("To", "To");
            Grid.SetColumn(toColumn, 1);

            var timesGrid = new Grid
            {
                Margin = new Thickness(10, 20, 10, 10),
                ColumnSpacing = 20,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };
            timesGrid.Children.Add(fromColumn);
            timesGrid.Children.Add(toColumn);

            // Duration
            var durationValueSpan = new Span();
            durationValueSpan.SetBinding(Span.TextProperty, "DurationText");
            var durationText = new FormattedString();
            durationText.Spans.Add(new Span { Text = Translate("Duration") });
            durationText.Spans.Add(new Span { Text = ": " });
            durationText.Spans.Add(durationValueSpan);
            var durationLabel = new Label
            {
                Margin = new Thickness(10),
                FormattedText = durationText
            };

            // Posting and call-out type
            var postingSection = new ClickableSectionView
            {
                Title = Translate("Posting"),
                Margin = new Thickness(10, 10),
                VerticalOptions = LayoutOptions.Start
            };
            postingSection.SetBinding(ClickableSectionView.ClickCommandProperty, "ShowPostingsCommand");
            postingSection.SetValue(ClickableSectionView.HasIconProperty, true);
            postingSection.SetBinding(ClickableSectionView.TextProperty, "SelectedPosting.PostTitle");

            var callOutTypeSection = new ClickableSectionView
            {
                Title = Translate("CallOutType"),
                Margin = new Thickness(10, 10),
                VerticalOptions = LayoutOptions.Start
            };
            callOutTypeSection.SetBinding(ClickableSectionView.ClickCommandProperty, "ShowCallOutTypesCommand");
            callOutTypeSection.SetValue(ClickableSectionView.HasIconProperty, true);
            callOutTypeSection.SetBinding(ClickableSectionView.TextProperty, "SelectedCallOutType.Name");

            // Notes
            var notesLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Start,
                Style = GetResource<Style>("FormTitleLabelStyle"),
                Text = Translate("Notes")
            };
            var noteEntry = new BorderlessEntry
            {
                Margin = new Thickness(0),
                FontFamily = GetResource<string>("InterRegular"),
                FontSize = 16,
                PlaceholderColor = GetResource<Color>("DarkGreyText")
            };
            noteEntry.SetBinding(Entry.TextProperty, "Note");

            var notesSection = new StackLayout
            {
                Margin = new Thickness(10)
            };
            notesSection.Children.Add(notesLabel);
            notesSection.Children.Add(noteEntry);
            notesSection.Children.Add(new ListSeparatorLineView { VerticalOptions = LayoutOptions.Start });

            var formLayout = new StackLayout();
            Grid.SetRow(formLayout, 0);
            formLayout.Children.Add(dayBar);
            formLayout.Children.Add(new ListSeparatorLineView { VerticalOptions = LayoutOptions.End });
            formLayout.Children.Add(timesGrid);
            formLayout.Children.Add(durationLabel);
            formLayout.Children.Add(postingSection);
            formLayout.Children.Add(callOutTypeSection);
            formLayout.Children.Add(notesSection);

            // Cancel / Save
            var cancelButton = new Button
            {
                BackgroundColor = GetResource<Color>("TransparentColor"),
                FontFamily = GetResource<string>("InterSemiBold"),
                HorizontalOptions = LayoutOptions.Start,
                Text = Translate("Cancel"),
                TextColor = GetResource<Color>("LightBlue"),
                WidthRequest = 150
            };
            Grid.SetRow(cancelButton, 0);
            Grid.SetColumn(cancelButton, 0);
            cancelButton.SetBinding(Button.CommandProperty, "CancelCommand");

            var saveButton = new Button
            {
                BackgroundColor = GetResource<Color>("LightBlue"),
                CornerRadius = 5,
                FontFamily = GetResource<string>("InterSemiBold"),
                HorizontalOptions = LayoutOptions.End,
                Text = Translate("Save"),
                TextColor = GetResource<Color>("WhiteColor"),
                WidthRequest = 150
            };
            Grid.SetRow(saveButton, 0);
            Grid.SetColumn(saveButton, 1);
            saveButton.SetBinding(Button.CommandProperty, "SaveCallOutCommand");

            var buttonsGrid = new Grid
            {
                Margin = new Thickness(20),
                Padding = new Thickness(0, 10, 0, 10),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star }
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto }
                }
            };
            buttonsGrid.Children.Add(cancelButton);
            buttonsGrid.Children.Add(saveButton);

            var buttonsLayout = new StackLayout
            {
                HeightRequest = 100
            };
            Grid.SetRow(buttonsLayout, 1);
            buttonsLayout.Children.Add(buttonsGrid);

            var contentGrid = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };
            contentGrid.Children.Add(formLayout);
            contentGrid.Children.Add(buttonsLayout);

            var refreshView = new RefreshView
            {
                Content = new ScrollView { Content = contentGrid }
            };
            Grid.SetRow(refreshView, 1);
            refreshView.SetBinding(RefreshView.CommandProperty, "RefreshCommand");
            refreshView.SetBinding(RefreshView.IsRefreshingProperty, "IsRefreshing");
            rootGrid.Children.Add(refreshView);

            var activityIndicator = new ActivityIndicator();
            Grid.SetRowSpan(activityIndicator, 3);
            rootGrid.Children.Add(activityIndicator);

            var offlineMessage = new OfflineMessageView();
            Grid.SetRowSpan(offlineMessage, 3);
            rootGrid.Children.Add(offlineMessage);

            Content = rootGrid;
        }

        private StackLayout CreateTimeColumn(string titleKey, string timePath)
        {
            var titleLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Start,
                Style = GetResource<Style>("FormTitleLabelStyle"),
                Text = Translate(titleKey)
            };
            var requiredLabel = new Label
            {
                Margin = new Thickness(0, 0, 0, 10),
                HorizontalOptions = LayoutOptions.Start,
                Text = "*",
                TextColor = Color.Red,
                VerticalOptions = LayoutOptions.Start
            };
            var header = new StackLayout
            {
                Orientation = StackOrientation.Horizontal
            };
            header.Children.Add(titleLabel);
            header.Children.Add(requiredLabel);

            var timePicker = new BorderlessTimePicker();
            // timePath is a binding path, so passing "From" binds the picker's Time to the view
            // model's From.
            timePicker.SetBinding(TimePicker.TimeProperty, timePath);

            var column = new StackLayout();
            column.Children.Add(header);
            column.Children.Add(timePicker);
            column.Children.Add(new ListSeparatorLineView { VerticalOptions = LayoutOptions.Start });
            return column;
        }

        private static string Translate(string key)
        {
            // Calls the markup extension directly so code gets the same localized text that XAML
            // would.
            return (string)((IMarkupExtension)new TranslateExtension { Text = key }).ProvideValue(null);
        }

        private T GetResource<T>(string key)
        {
            // Page resources win; otherwise the application indexer throws KeyNotFoundException
            // for a missing key.
            var value = Resources.TryGetValue(key, out var own) ? own : Application.Current.Resources[key];
            // A per-platform value (the fonts) gives this platform's, as it does in XAML.
            return (T)(value is OnPlatform<string> font ? (string)font : value);
        }
    }
}
