/*
 * Builds the page's view tree in code: a title bar with back and save buttons above a refreshable,
 * scrolling list of call-out times bound to the binding context.
 */
using System.Collections.Generic;
using Loop.App.Converters;
using Loop.App.Styling;
using Loop.App.Views.Common;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.CallOuts
{
    public partial class OnCallDutyDetailsPage : BaseContentPage
    {
        private BaseContentPage Self;
        private Label OnCallDutyNameLabel;
        private Label StartEndTimeLabel;

        /// <summary>
        /// Resource lookups check the page dictionary first, then the application's, and throw
        /// KeyNotFoundException if neither has the key, so each local entry must be added before
        /// its first lookup.
        /// </summary>
        private void InitializeComponent()
        {
            var nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);
            nameScope.RegisterName("Self", this);
            if (StyleId == null) StyleId = "Self";

            var resources = new ResourceDictionary();
            Resources = resources;
            resources.MergedDictionaries.Add(new ElementStyles());
            resources.MergedDictionaries.Add(new RosteringStyles());
            resources.Add("LocalizedTimeConverter", new LocalizedTimeConverter());
            resources.Add("LocalizedLongDateConverter", new LocalizedLongDateConverter());

            object Resource(string key)
            {
                if (resources.TryGetValue(key, out var value))
                    return value is OnPlatform<string> font ? (string)font : value;
                var applicationResources = Application.Current?.Resources;
                if (applicationResources != null && applicationResources.TryGetValue(key, out value))
                    return value is OnPlatform<string> appFont ? (string)appFont : value;
                throw new KeyNotFoundException($"Static resource '{key}' was not found.");
            }

            string Translate(string text) =>
                (string)((IMarkupExtension)new Utilities.TranslateExtension { Text = text }).ProvideValue(null);

            var labelStyle = new Style(typeof(Label));
            labelStyle.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = Resource("InterRegular") });
            labelStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Resource("BlackColor") });
            labelStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 16d });
            resources.Add("LabelStyle", labelStyle);

            var frameMargin = new OnPlatform<Thickness>();
            frameMargin.Platforms.Add(new On { Platform = new List<string> { "iOS" }, Value = "1,0,1,0" });
            frameMargin.Platforms.Add(new On { Platform = new List<string> { "Android" }, Value = "1" });

            var topMenuIconInsideFrameStyle = new Style(typeof(Frame));
            topMenuIconInsideFrameStyle.Setters.Add(new Setter { Property = Frame.HasShadowProperty, Value = false });
            topMenuIconInsideFrameStyle.Setters.Add(new Setter { Property = VisualElement.WidthRequestProperty, Value = 24d });
            topMenuIconInsideFrameStyle.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = 24d });
            topMenuIconInsideFrameStyle.Setters.Add(new Setter { Property = Frame.CornerRadiusProperty, Value = 12f });
            topMenuIconInsideFrameStyle.Setters.Add(new Setter { Property = Xamarin.Forms.Layout.PaddingProperty, Value = new Thickness(0d) });
            topMenuIconInsideFrameStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Start });
            topMenuIconInsideFrameStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Start });
            topMenuIconInsideFrameStyle.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Resource("AddCallOutColor") });
            topMenuIconInsideFrameStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = frameMargin });
            resources.Add("TopMenuIconInsideFrameStyle", topMenuIconInsideFrameStyle);

            resources.Add("CallOutTimeDataTemplate", CreateCallOutTimeTemplate());

            BackgroundColor = (Color)Resource("DisabledButtonGreyColor");

            var layoutGrid = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star }
                }
            };

            var titleView = new CustomTitleView();
            titleView.SetValue(VisualElement.BackgroundColorProperty, Color.White);
            titleView.SetValue(Grid.RowProperty, 0);
            titleView.SetValue(CustomTitleView.HasUnderlineProperty, true);
            titleView.Title = Translate("OnCallDutyDetails");

            var backButton = new ImageButton();
            backButton.SetValue(Xamarin.Forms.AutomationProperties.NameProperty, Utilities.AutomationProperties.BackButton);
            backButton.SetBinding(ImageButton.CommandProperty, "BaseNavigateBackCommand");
            backButton.Style = (Style)Resource("IconBackImageButtonStyle");
            titleView.SetValue(CustomTitleView.LeadingViewProperty, backButton);

            var saveButton = new Button();
            saveButton.SetBinding(Button.CommandProperty, "SaveCommand");
            saveButton.SetValue(Grid.ColumnProperty, 1);
            saveButton.Margin = new Thickness(0d, 0d, -5d, 0d);
            saveButton.Style = (Style)Resource("CustomTitleViewButtonStyle");
            saveButton.Text = Translate("Save");
            titleView.SetValue(CustomTitleView.TrailingViewProperty, saveButton);
            layoutGrid.Children.Add(titleView);

            var refreshView = new RefreshView();
            refreshView.SetBinding(RefreshView.CommandProperty, "RefreshCommand");
            refreshView.SetValue(Grid.RowProperty, 1);
            refreshView.SetBinding(RefreshView.IsRefreshingProperty, "IsRefreshing");

            var scrollView = new ScrollView();
            var contentStack = new StackLayout { Margin = new Thickness(16d, 5d, 16d, 0d) };

            var dateLabel = new Label();
            dateLabel.Style = (Style)Resource("LabelStyle");
            dateLabel.SetBinding(Label.TextProperty, new Binding("OnCallDuty.Date", converter: (IValueConverter)Resource("LocalizedLongDateConverter")));
            dateLabel.TextColor = (Color)Resource("DarkTextColor");
            contentStack.Children.Add(dateLabel);

            var nameLabel = new Label();
            nameScope.RegisterName("OnCallDutyNameLabel", nameLabel);
            if (nameLabel.StyleId == null) nameLabel.StyleId = "OnCallDutyNameLabel";
            nameLabel.FontSize = 16d;
            nameLabel.Style = (Style)Resource("BoldLabelStyle");
            nameLabel.SetBinding(Label.TextProperty, "OnCallDuty.Name");
            nameLabel.TextColor = (Color)Resource("DarkTextColor");
            contentStack.Children.Add(nameLabel);

            var timeStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Orientation = StackOrientation.Horizontal
            };

            var clockIconLabel = new Label();
            clockIconLabel.FontFamily = (string)Resource("AllocateIconsRegular");
            clockIconLabel.FontSize = 16d;
            clockIconLabel.Margin = new Thickness(0d, 2d, 0d, 0d);
            clockIconLabel.Text = "\uEC43";
            clockIconLabel.TextColor = (Color)Resource("DarkerGreyText");
            clockIconLabel.VerticalOptions = LayoutOptions.Center;
            timeStack.Children.Add(clockIconLabel);

            var timeLabel = new Label();
            nameScope.RegisterName("StartEndTimeLabel", timeLabel);
            if (timeLabel.StyleId == null) timeLabel.StyleId = "StartEndTimeLabel";
            timeLabel.FontSize = 16d;
            timeLabel.Style = (Style)Resource("SecondaryLabelStyle");
            timeLabel.VerticalTextAlignment = TextAlignment.Center;

            var startTimeSpan = new Span();
            startTimeSpan.SetBinding(Span.TextProperty, new Binding("OnCallDuty.StartTime", converter: (IValueConverter)Resource("LocalizedTimeConverter")));
            var separatorSpan = new Span { Text = "-" };
            var endTimeSpan = new Span();
            endTimeSpan.SetBinding(Span.TextProperty, new Binding("OnCallDuty.EndTime", converter: (IValueConverter)Resource("LocalizedTimeConverter")));

            var formattedTime = new FormattedString();
            formattedTime.Spans.Add(startTimeSpan);
            formattedTime.Spans.Add(separatorSpan);
            formattedTime.Spans.Add(endTimeSpan);
            timeLabel.FormattedText = formattedTime;
            timeStack.Children.Add(timeLabel);
            contentStack.Children.Add(timeStack);

            var separator = new ListSeparatorLineView();
            separator.BackgroundColor = (Color)Resource("GreyColor");
            separator.Margin = new Thickness(-20d, 10d, -20d, 5d);
            separator.VerticalOptions = LayoutOptions.Start;
            contentStack.Children.Add(separator);

            var callOutTimesHeader = new Label();
            callOutTimesHeader.FontFamily = (string)Resource("InterSemiBold");
            callOutTimesHeader.Text = Translate("CallOutTimes");
            callOutTimesHeader.TextColor = (Color)Resource("DarkTextColor");
            contentStack.Children.Add(callOutTimesHeader);

            var callOutTimesStack = new StackLayout();
            callOutTimesStack.SetValue(BindableLayout.ItemTemplateProperty, Resource("CallOutTimeDataTemplate"));
            callOutTimesStack.SetBinding(BindableLayout.ItemsSourceProperty, "DisplayableCallOutTimes");
            callOutTimesStack.SetValue(FlexLayout.BasisProperty, new FlexBasis(1f, true));
            callOutTimesStack.Margin = new Thickness(0d, 5d, 0d, 0d);
            callOutTimesStack.Spacing = 15d;
            contentStack.Children.Add(callOutTimesStack);

            var addCallOutStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Start,
                Margin = new Thickness(0d, 10d, 0d, 0d),
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(0d, 10d),
                VerticalOptions = LayoutOptions.Start
            };
            addCallOutStack.SetValue(TouchEffect.AnimationDurationProperty, AnimationConfiguration.AnimationDuration);
            addCallOutStack.SetBinding(TouchEffect.CommandProperty, "AddNewCallOutTimeCommand");
            addCallOutStack.SetBinding(TouchEffect.CommandParameterProperty, ".");
            addCallOutStack.SetValue(TouchEffect.DisallowTouchThresholdProperty, AnimationConfiguration.DisallowTouchThreshold);
            addCallOutStack.SetValue(TouchEffect.NativeAnimationProperty, false);
            addCallOutStack.SetValue(TouchEffect.NormalOpacityProperty, AnimationConfiguration.AnimationNormalOpacity);
            addCallOutStack.SetValue(TouchEffect.PressedOpacityProperty, AnimationConfiguration.AnimationPressedOpacity);

            var addIconFrame = new Frame();
            addIconFrame.Style = (Style)Resource("TopMenuIconInsideFrameStyle");

            var addIconLabel = new Label();
            addIconLabel.FontFamily = (string)Resource("AllocateIconsRegular");
            addIconLabel.FontSize = 20d;
            addIconLabel.HorizontalOptions = LayoutOptions.CenterAndExpand;
            addIconLabel.Text = "\uE145";
            addIconLabel.TextColor = (Color)Resource("GrayButton");
            addIconLabel.VerticalOptions = LayoutOptions.CenterAndExpand;
            addIconFrame.Content = addIconLabel;
            addCallOutStack.Children.Add(addIconFrame);

            var addCallOutLabel = new Label();
            addCallOutLabel.FontAttributes = FontAttributes.Bold;
            addCallOutLabel.Margin = new Thickness(2d, 0d, 0d, 0d);
            addCallOutLabel.Text = Translate("AddCallOut");
            addCallOutLabel.TextColor = (Color)Resource("AddCallOutColor");
            addCallOutLabel.VerticalOptions = LayoutOptions.CenterAndExpand;
            addCallOutStack.Children.Add(addCallOutLabel);
            contentStack.Children.Add(addCallOutStack);

            scrollView.Content = contentStack;
            refreshView.Content = scrollView;
            layoutGrid.Children.Add(refreshView);

            var activityIndicator = new ActivityIndicator();
            activityIndicator.SetValue(Grid.RowProperty, 1);
            layoutGrid.Children.Add(activityIndicator);

            var offlineMessageView = new OfflineMessageView();
            offlineMessageView.SetValue(Grid.RowProperty, 1);
            layoutGrid.Children.Add(offlineMessageView);

            Self = this;
            OnCallDutyNameLabel = nameLabel;
            StartEndTimeLabel = timeLabel;

            Content = layoutGrid;
        }
    }
}
