/*
 * Builds an expandable duty card in code, binding header labels to the item and loading the
 * expanded content through a template.
 */
namespace Loop.App.Views.Leave
{
	using Loop.App.Converters;
	using Loop.App.Pages;
	using Loop.App.Styling;
	using Loop.App.Utilities;
	using Loop.App.Views.Common;
	using Xamarin.CommunityToolkit.UI.Views;
	using Xamarin.Forms;
	using Xamarin.Forms.Internals;
	
	
	public partial class AffectedDutyView : global::Xamarin.Forms.ContentView
	{
		
		/// <summary>
		/// FindResource checks this view's resources before the application's, so a local key
		/// shadows an application key with the same name.
		/// </summary>
		private void InitializeComponent()
		{
			ResourceDictionary resources = new ResourceDictionary();
			resources.MergedDictionaries.Add(new ElementStyles());
			resources.MergedDictionaries.Add(new RosteringStyles());
			resources.Add("DateTimeToShortTimeConverter", new DateTimeToShortTimeConverter());
			resources.Add("ListCountToVisibilityConverter", new ListCountToVisibilityConverter());
			resources.Add("LocalizedTimeConverter", new LocalizedTimeConverter());
			resources.Add("FormatTimeDurationToBooleanConverter", new FormatTimeDurationToBooleanConverter());
			resources.Add("DoubleToBooleanConverter", new DoubleToBooleanConverter());
			this.Resources = resources;

			object FindResource(string key)
			{
				if (this.Resources.TryGetValue(key, out object value))
				{
					return value;
				}
				value = Application.Current.Resources[key];
				// A per-platform value (the fonts) gives this platform's, as it does in XAML.
				return value is OnPlatform<string> font ? (string)font : value;
			}

			BoxView dutyColorUserBoxView = new BoxView();
			BoxView dutyColorBoxView = new BoxView();
			Label activityNameLabel = new Label();
			StackLayout dutyIconsContainer = new StackLayout();
			BoxView activityFullNameStrike = new BoxView();
			Label activityFullNameLabel = new Label();
			Label startEndTimeLabel = new Label();
			StackLayout locationStack = new StackLayout();
			Label locationName = new Label();
			Label siteName = new Label();
			Label extraInformation1Label = new Label();
			Label extraInformationDutyCostLabel = new Label();

			INameScope nameScope = NameScope.GetNameScope(this) ?? new NameScope();
			NameScope.SetNameScope(this, nameScope);

			void Register(string name, Element element)
			{
				nameScope.RegisterName(name, element);
				if (element.StyleId == null)
				{
					element.StyleId = name;
				}
			}

			Register("AffectedDutyViewControl", this);
			Register("DutyColorUserBoxView", dutyColorUserBoxView);
			Register("DutyColorBoxView", dutyColorBoxView);
			Register("ActivityNameLabel", activityNameLabel);
			Register("DutyIconsContainer", dutyIconsContainer);
			Register("ActivityFullNameStrike", activityFullNameStrike);
			Register("ActivityFullNameLabel", activityFullNameLabel);
			Register("StartEndTimeLabel", startEndTimeLabel);
			Register("LocationStack", locationStack);
			Register("LocationName", locationName);
			Register("SiteName", siteName);
			Register("ExtraInformation1Label", extraInformation1Label);
			Register("ExtraInformationDutyCostLabel", extraInformationDutyCostLabel);

			AffectedDutyViewControl = this;
			DutyColorUserBoxView = dutyColorUserBoxView;
			DutyColorBoxView = dutyColorBoxView;
			ActivityNameLabel = activityNameLabel;
			DutyIconsContainer = dutyIconsContainer;
			ActivityFullNameStrike = activityFullNameStrike;
			ActivityFullNameLabel = activityFullNameLabel;
			StartEndTimeLabel = startEndTimeLabel;
			LocationStack = locationStack;
			LocationName = locationName;
			SiteName = siteName;
			ExtraInformation1Label = extraInformation1Label;
			ExtraInformationDutyCostLabel = extraInformationDutyCostLabel;

			Expander expander = new Expander();
			expander.SetValue(Xamarin.Forms.Layout.PaddingProperty, new Thickness(0, 0, 0, 0));
			expander.SetBinding(Expander.CommandProperty, new Binding(
				"BindingContext.RosterItemExpandedCommand",
				source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(BaseContentPage))));
			expander.SetBinding(Expander.CommandParameterProperty, new Binding("."));
			expander.SetBinding(Expander.ForceUpdateSizeCommandProperty, new Binding(
				"BindingContext.ForceUpdateSizeCommand",
				source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(ContentPage))));
			expander.SetBinding(VisualElement.IsEnabledProperty, new Binding(
				"BindingContext.IsBusy",
				converter: (IValueConverter)FindResource("InverseBoolConverter"),
				source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(BaseContentPage))));
			expander.SetBinding(Expander.IsExpandedProperty, new Binding("IsExpanded", BindingMode.TwoWay));

			Grid headerGrid = new Grid();
			headerGrid.Margin = new Thickness(10);
			headerGrid.BackgroundColor = (Color)FindResource("WhiteColor");
			headerGrid.ColumnDefinitions = (ColumnDefinitionCollection)new ColumnDefinitionCollectionTypeConverter().ConvertFromInvariantString("6, *, auto");
			headerGrid.ColumnSpacing = 10;
			headerGrid.HorizontalOptions = LayoutOptions.StartAndExpand;
			headerGrid.RowDefinitions = (RowDefinitionCollection)new RowDefinitionCollectionTypeConverter().ConvertFromInvariantString("Auto, Auto, Auto, Auto, 1");

			Grid.SetRow(dutyColorUserBoxView, 0);
			Grid.SetRowSpan(dutyColorUserBoxView, 4);
			Grid.SetColumn(dutyColorUserBoxView, 0);
			dutyColorUserBoxView.BackgroundColor = (Color)FindResource("Cancelled");
			dutyColorUserBoxView.CornerRadius = new CornerRadius(3);
			dutyColorUserBoxView.SetBinding(VisualElement.IsVisibleProperty, "IsCancelledByUser");
			headerGrid.Children.Add(dutyColorUserBoxView);

			Grid.SetRow(dutyColorBoxView, 0);
			Grid.SetRowSpan(dutyColorBoxView, 4);
			Grid.SetColumn(dutyColorBoxView, 0);
			dutyColorBoxView.BackgroundColor = (Color)FindResource("CounterRed");
			dutyColorBoxView.CornerRadius = new CornerRadius(3);
			headerGrid.Children.Add(dutyColorBoxView);

			Grid.SetRow(activityNameLabel, 0);
			Grid.SetColumn(activityNameLabel, 1);
			activityNameLabel.Style = (Style)FindResource("SecondaryLabelStyle");
			headerGrid.Children.Add(activityNameLabel);

			Grid.SetRow(dutyIconsContainer, 0);
			Grid.SetColumn(dutyIconsContainer, 2);
			dutyIconsContainer.Margin = new Thickness(0, 0, 5, 0);
			dutyIconsContainer.SetBinding(BindableLayout.ItemsSourceProperty, "DutyIcons");
			dutyIconsContainer.HorizontalOptions = LayoutOptions.End;
			dutyIconsContainer.SetBinding(VisualElement.IsVisibleProperty, "HasDutyIcons");
			dutyIconsContainer.Orientation = StackOrientation.Horizontal;
			dutyIconsContainer.Spacing = 10.0;
			DataTemplate dutyIconTemplate = new DataTemplate();
			DutyIconTemplateLoader dutyIconTemplateLoader = new DutyIconTemplateLoader();
			dutyIconTemplateLoader.parentValues = new object[] { dutyIconTemplate, dutyIconsContainer, headerGrid, expander, this };
			dutyIconTemplateLoader.root = this;
			((IDataTemplate)dutyIconTemplate).LoadTemplate = dutyIconTemplateLoader.LoadDataTemplate;
			dutyIconsContainer.SetValue(BindableLayout.ItemTemplateProperty, dutyIconTemplate);
			headerGrid.Children.Add(dutyIconsContainer);

			Grid activityFullNameGrid = new Grid();
			Grid.SetRow(activityFullNameGrid, 1);
			Grid.SetColumn(activityFullNameGrid, 1);
			Grid.SetColumnSpan(activityFullNameGrid, 2);
			activityFullNameGrid.HorizontalOptions = LayoutOptions.Start;
			activityFullNameStrike.HorizontalOptions = LayoutOptions.Start;
			activityFullNameStrike.SetBinding(VisualElement.IsVisibleProperty, "IsCancelledOrDenied");
			activityFullNameStrike.Style = (Style)FindResource("LineStrikeThroughBoxViewStyle");
			activityFullNameGrid.Children.Add(activityFullNameStrike);
			activityFullNameLabel.HorizontalOptions = LayoutOptions.Center;
			activityFullNameLabel.SizeChanged += this.ActivityFullNameLabel_SizeChanged;
			activityFullNameLabel.Style = (Style)FindResource("PrimaryLabelStyleOneLine");
			activityFullNameLabel.VerticalOptions = LayoutOptions.Center;
			activityFullNameGrid.Children.Add(activityFullNameLabel);
			headerGrid.Children.Add(activityFullNameGrid);

			StackLayout timeStack = new StackLayout();
			Grid.SetRow(timeStack, 2);
			Grid.SetColumn(timeStack, 1);
			Grid.SetColumnSpan(timeStack, 2);
			timeStack.HorizontalOptions = LayoutOptions.StartAndExpand;
			timeStack.Orientation = StackOrientation.Horizontal;
			Label timeIconLabel = new Label();
			timeIconLabel.Margin = new Thickness(0, 2, 0, 0);
			timeIconLabel.FontFamily = (string)FindResource("AllocateIconsRegular");
			timeIconLabel.Text = "\uEC43";
			timeIconLabel.TextColor = (Color)FindResource("DarkerGreyText");
			timeIconLabel.VerticalOptions = LayoutOptions.Center;
			timeStack.Children.Add(timeIconLabel);
			startEndTimeLabel.Style = (Style)FindResource("SecondaryLabelStyle");
			startEndTimeLabel.VerticalTextAlignment = TextAlignment.Center;
			FormattedString startEndTimeText = new FormattedString();
			Span startTimeSpan = new Span();
			startTimeSpan.SetBinding(Span.TextProperty, new Binding("StartTime", converter: (IValueConverter)FindResource("LocalizedTimeConverter")));
			startEndTimeText.Spans.Add(startTimeSpan);
			startEndTimeText.Spans.Add(new Span { Text = " " });
			Span endTimeSpan = new Span();
			endTimeSpan.SetBinding(Span.TextProperty, new Binding("EndTime", converter: (IValueConverter)FindResource("LocalizedTimeConverter")));
			startEndTimeText.Spans.Add(endTimeSpan);
			startEndTimeLabel.FormattedText = startEndTimeText;
			timeStack.Children.Add(startEndTimeLabel);
			headerGrid.Children.Add(timeStack);

			Grid.SetRow(locationStack, 3);
			Grid.SetColumn(locationStack, 1);
			Grid.SetColumnSpan(locationStack, 2);
			locationStack.HorizontalOptions = LayoutOptions.StartAndExpand;
			locationStack.SetBinding(VisualElement.IsVisibleProperty, "HasLocation");
			locationStack.Orientation = StackOrientation.Horizontal;
			Label locationIconLabel = new Label();
			locationIconLabel.Margin = new Thickness(0, 2, 0, 0);
			locationIconLabel.FontFamily = (string)FindResource("AllocateIconsRegular");
			locationIconLabel.Text = "\uEC31";
			locationIconLabel.TextColor = (Color)FindResource("DarkerGreyText");
			locationIconLabel.VerticalOptions = LayoutOptions.Center;
			locationStack.Children.Add(locationIconLabel);
			locationName.Style = (Style)FindResource("SecondaryLabelStyle");
			locationName.SetBinding(Label.TextProperty, "RosterLocationDetails.LocationName");
			locationName.VerticalTextAlignment = TextAlignment.Center;
			locationStack.Children.Add(locationName);
			siteName.SetBinding(VisualElement.IsVisibleProperty, "RosterLocationDetails.HasSite");
			siteName.Style = (Style)FindResource("DescriptionLabelStyle");
			siteName.SetBinding(Label.TextProperty, "RosterLocationDetails.Site");
			siteName.VerticalTextAlignment = TextAlignment.Center;
			locationStack.Children.Add(siteName);
			headerGrid.Children.Add(locationStack);

			Grid.SetRow(extraInformation1Label, 1);
			Grid.SetColumn(extraInformation1Label, 2);
			extraInformation1Label.Margin = new Thickness(0, 0, 5, 0);
			extraInformation1Label.HorizontalOptions = LayoutOptions.EndAndExpand;
			extraInformation1Label.SetBinding(VisualElement.IsVisibleProperty, "HasBankBookingReference");
			extraInformation1Label.Style = (Style)FindResource("ExpandedContentLeftLabelStyle");
			extraInformation1Label.SetBinding(Label.TextProperty, "RefNumber");
			extraInformation1Label.TextColor = (Color)FindResource("DarkGreyText");
			headerGrid.Children.Add(extraInformation1Label);

			Grid.SetRow(extraInformationDutyCostLabel, 2);
			Grid.SetColumn(extraInformationDutyCostLabel, 2);
			extraInformationDutyCostLabel.Margin = new Thickness(0, 0, 5, 0);
			extraInformationDutyCostLabel.HorizontalOptions = LayoutOptions.EndAndExpand;
			extraInformationDutyCostLabel.SetBinding(VisualElement.IsVisibleProperty, "HasTotalDutyCost");
			extraInformationDutyCostLabel.Style = (Style)FindResource("ExpandedContentLeftLabelStyle");
			extraInformationDutyCostLabel.TextColor = (Color)FindResource("DarkGreyText");
			FormattedString dutyCostText = new FormattedString();
			Span totalDutyCostSpan = new Span();
			totalDutyCostSpan.SetBinding(Span.TextProperty, "TotalDutyCost");
			dutyCostText.Spans.Add(totalDutyCostSpan);
			dutyCostText.Spans.Add(new Span { Text = "/" });
			Span dutyUnitSpan = new Span();
			dutyUnitSpan.FontFamily = (string)FindResource("InterRegular");
			dutyUnitSpan.Text = (string)new TranslateExtension { Text = "Duty" }.ProvideValue(null);
			dutyCostText.Spans.Add(dutyUnitSpan);
			extraInformationDutyCostLabel.FormattedText = dutyCostText;
			headerGrid.Children.Add(extraInformationDutyCostLabel);

			ListSeparatorLineView lineStackSeparatorLine = new ListSeparatorLineView();
			Grid.SetRow(lineStackSeparatorLine, 4);
			Grid.SetColumnSpan(lineStackSeparatorLine, 3);
			lineStackSeparatorLine.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasLineSeparator", source: this));
			headerGrid.Children.Add(lineStackSeparatorLine);

			expander.SetValue(Expander.HeaderProperty, headerGrid);

			DataTemplate expandedContentTemplate = new DataTemplate();
			ExpandedContentTemplateLoader expandedContentTemplateLoader = new ExpandedContentTemplateLoader();
			expandedContentTemplateLoader.parentValues = new object[] { expandedContentTemplate, expander, this };
			expandedContentTemplateLoader.root = this;
			((IDataTemplate)expandedContentTemplate).LoadTemplate = expandedContentTemplateLoader.LoadDataTemplate;
			expander.SetValue(Expander.ContentTemplateProperty, expandedContentTemplate);

			this.SetValue(ContentView.ContentProperty, expander);
		}
	}
}
