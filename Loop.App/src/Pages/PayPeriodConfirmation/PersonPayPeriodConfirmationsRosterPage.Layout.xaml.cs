/*
 * Builds, in code, a page for reviewing a pay period's roster postings and agreeing or disagreeing
 * with them, with each element bound by property name to the page's binding context.
 * InitializeComponent creates a local resource dictionary of converters and styles and merges it
 * into the page's resources. It then registers five grouped-duty templates and a selector that
 * picks one of them for each entry of GroupedDuties. Resource lookups go through FindResource, and
 * GroupedDuty builds the body of every template.
 */
using System;
using System.Collections.Generic;
using Loop.App.Controls;
using Loop.App.Converters;
using Loop.App.Pages;
using Loop.App.Styling;
using Loop.App.Utilities;
using Loop.App.Views.Common;
using Loop.App.Views.Roster;
using Loop.App.Views.Roster.Duties.PersonalRoster;
using Xamarin.CommunityToolkit.UI.Views;
using Loop.Framework.Commands;
using Loop.Presentation.PayPeriodConfirmation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.PayPeriodConfirmation
{
    public partial class PersonPayPeriodConfirmationsRosterPage : BaseContentPage
    {
        public PersonPayPeriodConfirmationsRosterPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Back and Next are disabled, with gray text, on the first and last posting respectively,
        /// while Agree and Disagree are enabled only while IsLastPosting is true, so a decision
        /// needs the last posting reached. The template loaders are passed as factories, so each
        /// realized item gets its own view tree.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ResourceDictionary();
            resources.MergedDictionaries.Add(new RosteringResources());

            var boolToColorConverter = new BoolToColorConverter();
            var inverseBoolConverter = new InverseBoolConverter();
            resources.Add("InverseObjectToBoolConverter", new InverseObjectToBoolConverter());
            resources.Add("ObjectToBoolConverter", new ObjectToBoolConverter());
            resources.Add("BoolToColorConverter", boolToColorConverter);

            var smallLabelStyle = new Style(typeof(Label));
            smallLabelStyle.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = FindResource(resources, "InterRegular") });
            smallLabelStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = FindResource(resources, "TimesheetsDarkTextColor") });
            smallLabelStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 14d });
            smallLabelStyle.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = FindResource(resources, "MePurpleColor") });
            resources.Add("SmallLabelStyle", smallLabelStyle);

            var disagreeButtonStyle = new Style(typeof(Button));
            disagreeButtonStyle.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = FindResource(resources, "DisagreeButtonColor") });
            disagreeButtonStyle.Setters.Add(new Setter { Property = Button.TextColorProperty, Value = Color.White });
            disagreeButtonStyle.Setters.Add(new Setter { Property = Button.FontAttributesProperty, Value = FontAttributes.Bold });
            disagreeButtonStyle.Setters.Add(new Setter { Property = Button.CornerRadiusProperty, Value = 5 });
            resources.Add("DisagreeButtonStyle", disagreeButtonStyle);

            var agreeButtonStyle = new Style(typeof(Button));
            agreeButtonStyle.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = FindResource(resources, "MePurpleColor") });
            agreeButtonStyle.Setters.Add(new Setter { Property = Button.TextColorProperty, Value = Color.White });
            agreeButtonStyle.Setters.Add(new Setter { Property = Button.FontAttributesProperty, Value = FontAttributes.Bold });
            agreeButtonStyle.Setters.Add(new Setter { Property = Button.CornerRadiusProperty, Value = 5 });
            resources.Add("AgreeButtonStyle", agreeButtonStyle);

            resources.Add("InverseBoolConverter", inverseBoolConverter);
            Resources.Add(resources);

            var assignedTemplate = new DataTemplate(LoadAssignedGroupedDutyTemplate);
            Resources.Add("AssignedGroupedDutyDataTemplate", assignedTemplate);
            var cloudStaffAssignedTemplate = new DataTemplate(LoadCloudStaffAssignedGroupedDutyTemplate);
            Resources.Add("CloudStaffAssignedGroupedDutyDataTemplate", cloudStaffAssignedTemplate);
            var nonEffectiveTemplate = new DataTemplate(LoadNonEffectiveGroupedDutyTemplate);
            Resources.Add("NonEffectiveGroupedDutyDataTemplate", nonEffectiveTemplate);
            var recordedAvailabilityTemplate = new DataTemplate(LoadRecordedAvailabilityGroupedDutyTemplate);
            Resources.Add("RecordedAvailabilityGroupedDutyDataTemplate", recordedAvailabilityTemplate);
            var pendingRequestTemplate = new DataTemplate(LoadPendingRequestGroupedDutyTemplate);
            Resources.Add("PendingRequestGroupedDutyDataTemplate", pendingRequestTemplate);

            var groupedDutyTemplateSelector = new PersonalRosterDutyDataTemplateSelector
            {
                AssignedDutyDataTemplate = assignedTemplate,
                CloudStaffAssignedDutyDataTemplate = cloudStaffAssignedTemplate,
                NonEffectiveDataTemplate = nonEffectiveTemplate,
                PendingRequestDataTemplate = pendingRequestTemplate,
                RecordedAvailabilityDataTemplate = recordedAvailabilityTemplate
            };
            Resources.Add("GroupedDutyDataTemplateSelector", groupedDutyTemplateSelector);

            SetBinding(StateLayout.CurrentCustomStateKeyProperty, new Binding("CustomStateKey", source: this));
            SetBinding(StateLayout.CurrentStateProperty, new Binding("State", source: this));

            var pageLayout = new StackLayout();

            var backImageButton = new ImageButton();
            var titleView = new CustomTitleView();
            titleView.SetBinding(CustomTitleView.TitleProperty, "WorkContractName");
            backImageButton.SetValue(Xamarin.Forms.AutomationProperties.NameProperty, Loop.App.Utilities.AutomationProperties.BackButton);
            backImageButton.SetBinding(ImageButton.CommandProperty, "CancelCommand");
            backImageButton.Style = (Style)FindResource(Resources, "IconBackImageButtonStyle");
            titleView.SetValue(CustomTitleView.LeadingViewProperty, backImageButton);
            pageLayout.Children.Add(titleView);

            var periodSpan = new Span();
            periodSpan.SetBinding(Span.TextProperty, "StartEndDateTime");
            var periodText = new FormattedString();
            periodText.Spans.Add(periodSpan);
            var periodLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.Center,
                TextColor = (Color)FindResource(Resources, "WhiteColor"),
                FormattedText = periodText
            };
            var periodFrame = new Frame
            {
                HasShadow = false,
                Margin = new Thickness(20d, 0d),
                Padding = new Thickness(10d, 5d),
                BackgroundColor = (Color)FindResource(Resources, "IconPurple"),
                CornerRadius = 15f,
                Content = periodLabel
            };
            pageLayout.Children.Add(periodFrame);

            var dutiesLayout = new StackLayout
            {
                BackgroundColor = (Color)FindResource(Resources, "WhiteColor"),
                Spacing = 0d
            };
            BindableLayout.SetItemTemplateSelector(dutiesLayout, groupedDutyTemplateSelector);
            dutiesLayout.SetBinding(BindableLayout.ItemsSourceProperty, "GroupedDuties");
            var dutiesScrollView = new ControlledScrollView { Content = dutiesLayout };
            var refreshView = new RefreshView();
            refreshView.SetBinding(RefreshView.CommandProperty, "RefreshCommand");
            refreshView.SetBinding(RefreshView.IsRefreshingProperty, "IsRefreshing");
            refreshView.Content = dutiesScrollView;
            pageLayout.Children.Add(refreshView);

            var separator = new BoxView
            {
                HeightRequest = 1d,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.End,
                Color = Color.Black
            };
            separator.SetBinding(VisualElement.IsVisibleProperty, "CanAgreeOrDisagree");
            pageLayout.Children.Add(separator);

            var confirmationLayout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Padding = new Thickness(5d),
                BackgroundColor = Color.White,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            confirmationLayout.SetBinding(VisualElement.IsVisibleProperty, "CanAgreeOrDisagree");

            var navigationLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };

            var backButton = new Button
            {
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.Start
            };
            backButton.SetBinding(Button.CommandProperty, "BackCommand");
            backButton.SetBinding(VisualElement.IsEnabledProperty, new Binding("IsFirstPosting", converter: inverseBoolConverter));
            backButton.Text = Translate("Back");
            backButton.SetBinding(Button.TextColorProperty, new Binding("IsFirstPosting", converter: boolToColorConverter, converterParameter: "Gray, DisagreeButtonColor"));
            backButton.Margin = PlatformThickness(new Thickness(10d, 0d, 0d, 0d), new Thickness(-10d, 0d, 0d, 0d));
            navigationLayout.Children.Add(backButton);

            var postingTitleLayout = new StackLayout
            {
                Margin = new Thickness(0d, 15d, 0d, 0d),
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            var postingTitleLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = 14d,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Center
            };
            postingTitleLabel.SetBinding(Label.TextProperty, "PostingTitle");
            postingTitleLayout.Children.Add(postingTitleLabel);
            navigationLayout.Children.Add(postingTitleLayout);

            var nextButton = new Button
            {
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.End
            };
            nextButton.SetBinding(Button.CommandProperty, "NextCommand");
            nextButton.SetBinding(VisualElement.IsEnabledProperty, new Binding("IsLastPosting", converter: inverseBoolConverter));
            nextButton.Text = Translate("Next");
            nextButton.SetBinding(Button.TextColorProperty, new Binding("IsLastPosting", converter: boolToColorConverter, converterParameter: "Gray, MePurpleColor"));
            nextButton.Margin = PlatformThickness(new Thickness(0d, 0d, 10d, 0d), new Thickness(0d, 0d, -10d, 0d));
            navigationLayout.Children.Add(nextButton);
            confirmationLayout.Children.Add(navigationLayout);

            var reviewingOuterLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            var reviewingInnerLayout = new StackLayout { HorizontalOptions = LayoutOptions.CenterAndExpand };
            var reviewingLabel = new Label
            {
                Margin = new Thickness(0d, 0d, 0d, 10d),
                FontSize = 14d,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            reviewingLabel.SetBinding(Label.TextProperty, "ReviewingPostings");
            reviewingInnerLayout.Children.Add(reviewingLabel);
            reviewingOuterLayout.Children.Add(reviewingInnerLayout);
            confirmationLayout.Children.Add(reviewingOuterLayout);

            var decisionLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };

            var disagreeButton = new Button { HorizontalOptions = LayoutOptions.StartAndExpand };
            disagreeButton.SetBinding(Button.CommandProperty, "DisagreeCommand");
            disagreeButton.SetBinding(VisualElement.IsEnabledProperty, "IsLastPosting");
            disagreeButton.Style = disagreeButtonStyle;
            disagreeButton.Text = Translate("Disagree");
            disagreeButton.VerticalOptions = LayoutOptions.Center;
            disagreeButton.WidthRequest = 170d;
            decisionLayout.Children.Add(disagreeButton);

            var agreeButton = new Button { HorizontalOptions = LayoutOptions.EndAndExpand };
            agreeButton.SetBinding(Button.CommandProperty, "AgreeCommand");
            agreeButton.SetBinding(VisualElement.IsEnabledProperty, "IsLastPosting");
            agreeButton.Style = agreeButtonStyle;
            agreeButton.Text = Translate("Agree");
            agreeButton.VerticalOptions = LayoutOptions.Center;
            agreeButton.WidthRequest = 170d;
            decisionLayout.Children.Add(agreeButton);
            confirmationLayout.Children.Add(decisionLayout);
            pageLayout.Children.Add(confirmationLayout);

            var loadingIndicator = new ActivityIndicator
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            loadingIndicator.SetBinding(ActivityIndicator.IsRunningProperty, "IsLoading");
            loadingIndicator.SetBinding(VisualElement.IsVisibleProperty, "IsLoading");
            pageLayout.Children.Add(loadingIndicator);

            var offlineMessage = new OfflineMessageView();
            offlineMessage.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsInternetConnected", converter: inverseBoolConverter));
            pageLayout.Children.Add(offlineMessage);

            Content = pageLayout;
        }

        /// <summary>
        /// Searches the given dictionary, then the page's, then the application's, so a value is
        /// found whether it sits in the local dictionary (with its merged RosteringResources), the
        /// page or the application; a key found nowhere throws KeyNotFoundException rather than
        /// returning null.
        /// </summary>
        private object FindResource(ResourceDictionary resources, string key)
        {
            if (resources.TryGetValue(key, out var value)
                || Resources.TryGetValue(key, out value)
                || (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value)))
                // A per-platform value (the fonts) gives this platform's, as it does in XAML.
                return value is OnPlatform<string> font ? (string)font : value;
            throw new KeyNotFoundException($"StaticResource not found for key {key}");
        }

        // The day groups: the date's header over its item; an empty day of the assigned
        // template says so. The duties show without their action buttons, since this screen
        // only confirms the pay period.
        private object LoadAssignedGroupedDutyTemplate() => GroupedDuty(new AssignedDutyView { ActionButtonsVisible = false }, true);

        private object LoadCloudStaffAssignedGroupedDutyTemplate() => GroupedDuty(new CloudStaffAssignedDutyView { ActionButtonsVisible = false }, false);

        private object LoadNonEffectiveGroupedDutyTemplate() => GroupedDuty(new NonEffectiveDutyView(), false);

        private object LoadRecordedAvailabilityGroupedDutyTemplate() => GroupedDuty(new RecordedAvailabilityView(), false);

        private object LoadPendingRequestGroupedDutyTemplate() => GroupedDuty(new PendingRequestDutyView(), false);

        /// <summary>
        /// Builds one day group: a date header bound to the group's own fields, then, when
        /// showsEmptyDay is true, a 70-unit placeholder with the NoRosteredItems text, then the
        /// item view. The placeholder and the item read the same RosterItem through the inverse and
        /// plain object-to-bool converters.
        /// </summary>
        private View GroupedDuty(View item, bool showsEmptyDay)
        {
            var group = new StackLayout { Spacing = 0d };

            var header = new RosterDateHeaderView();
            header.SetBinding(RosterDateHeaderView.TitleProperty, "Title");
            header.SetBinding(RosterDateHeaderView.IsHolidayProperty, "IsHoliday");
            header.SetBinding(RosterDateHeaderView.IsTitleVisibleProperty, "IsHeaderVisible");
            header.SetBinding(VisualElement.IsVisibleProperty, "IsHeaderVisible");
            header.SetBinding(RosterDateHeaderView.SubTitleProperty, "SubTitle");
            group.Children.Add(header);

            if (showsEmptyDay)
            {
                var emptyLayout = new StackLayout { BackgroundColor = Color.White, HeightRequest = 70d, HorizontalOptions = LayoutOptions.FillAndExpand };
                emptyLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding(
                    "BindingContext.RosterItem", converter: (IValueConverter)FindResource(Resources, "InverseObjectToBoolConverter"), source: group));
                emptyLayout.Children.Add(new Label
                {
                    Margin = new Thickness(20d, 5d, 0d, 5d),
                    Text = Translate("NoRosteredItems"),
                    TextColor = (Color)FindResource(Resources, "DarkTextColor"),
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    VerticalTextAlignment = TextAlignment.Center
                });
                group.Children.Add(emptyLayout);
            }

            // The item view takes the group's roster item as its context; its visibility reads
            // the group's, since its own context is the item.
            item.SetBinding(BindableObject.BindingContextProperty, "RosterItem");
            item.SetBinding(VisualElement.IsVisibleProperty, new Binding(
                "BindingContext.RosterItem", converter: (IValueConverter)FindResource(Resources, "ObjectToBoolConverter"), source: group));
            group.Children.Add(item);
            return group;
        }

        /// <summary>
        /// Runs the translate markup extension directly with a null service provider and casts its
        /// result to string.
        /// </summary>
        private static string Translate(string text)
        {
            return (string)((IMarkupExtension)new TranslateExtension { Text = text }).ProvideValue(null);
        }

        /// <summary>
        /// The OnPlatform is converted implicitly to a Thickness on return, so the choice is made
        /// once for the running platform; on any platform other than iOS or Android it yields
        /// OnPlatform's unset default, a zero Thickness.
        /// </summary>
        private static Thickness PlatformThickness(Thickness iOSValue, Thickness androidValue)
        {
            var onPlatform = new OnPlatform<Thickness>();
            onPlatform.Platforms.Add(new On { Platform = new List<string> { "iOS" }, Value = iOSValue });
            onPlatform.Platforms.Add(new On { Platform = new List<string> { "Android" }, Value = androidValue });
            return onPlatform;
        }
    }
}
