/*
 * Builds the popup's resources and layout in code, with no XAML loading. Page styles and
 * converters are added to Resources before the layout, so that LookupResource can find them while
 * the controls are built. The layout is a five-row grid: a header, an allocation hint, week
 * summaries bound to LeaveSummaries, a separator, and the staff list bound to OtherStaff.
 */
using Xamarin.Forms;
using Loop.App.Animations;
using Loop.App.Converters;
using Loop.App.Styling;
using Loop.App.Utilities;
using Loop.App.Views.Common;

namespace Loop.App.Pages.Leave.Popups
{
	public partial class OtherStaffLeavesPopupPage : BasePopupPage
	{
		/// <summary>
		/// Merged dictionaries are added before any lookup, so styles and controls can resolve keys
		/// from them.
		/// </summary>
		private void InitializeComponent()
		{
			Self = this;

			var longDateConverter = new LocalizedLongDateConverter();
			var pageResources = new ResourceDictionary();
			pageResources.MergedDictionaries.Add(new ActionSheetPopupStyles());
			pageResources.MergedDictionaries.Add(new PopupStyles());
			pageResources.Add("LocalizedLongDateConverter", longDateConverter);

			Animation = new ActionSheetPopupAnimation();
			Resources.Add(pageResources);

			Resources.Add("ValueLabel", new Style(typeof(Label))
			{
				Setters =
				{
					new Setter { Property = View.MarginProperty, Value = new Thickness(0, 0, 0, 0) },
					new Setter { Property = Label.FontSizeProperty, Value = 14d },
					new Setter { Property = Label.TextColorProperty, Value = LookupResource("BlackColor") },
					new Setter { Property = Label.FontFamilyProperty, Value = LookupResource("InterRegular") },
					new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center },
					new Setter { Property = Label.VerticalTextAlignmentProperty, Value = TextAlignment.Center }
				}
			});

			Resources.Add("ValueFrame", new Style(typeof(Frame))
			{
				Setters =
				{
					new Setter { Property = Xamarin.Forms.Layout.PaddingProperty, Value = new Thickness(10, 2) },
					new Setter { Property = View.MarginProperty, Value = new Thickness(0, 8) },
					new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Start },
					new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center },
					new Setter { Property = Frame.CornerRadiusProperty, Value = 8f },
					new Setter { Property = Frame.HasShadowProperty, Value = false }
				}
			});

			Resources.Add("PercentLabelStyle", new Style(typeof(Label))
			{
				Setters =
				{
					new Setter { Property = Label.FontSizeProperty, Value = 15d },
					new Setter { Property = Label.FontFamilyProperty, Value = LookupResource("InterRegular") },
					new Setter { Property = Label.VerticalTextAlignmentProperty, Value = TextAlignment.Center }
				}
			});

			Resources.Add("LeaveSummaryToColorConverter", new LeaveSummaryToColorConverter());
			Resources.Add("LeaveSummaryToTextColorConverter", new LeaveSummaryToTextColorConverter());
			Resources.Add("BoolToColorConverter", new BoolToColorConverter());
			Resources.Add("OtherStaffLeaveViewDataTemplate", new DataTemplate(LoadOtherStaffLeaveViewTemplate));

			var grid = new Grid
			{
				Margin = new Thickness(0, 100, 0, 0),
				RowDefinitions = (RowDefinitionCollection)new RowDefinitionCollectionTypeConverter().ConvertFromInvariantString("50, 50, 3.5*, 8, 6.5*"),
				RowSpacing = 0,
				Style = (Style)LookupResource("ActionSheetGridStyle")
			};

			// Header with the selected day or date range and the close button
			var headerLayout = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				Padding = new Thickness(0, 0, 10, 0)
			};
			Grid.SetRow(headerLayout, 0);

			var dateRangeLabel = new Label
			{
				Style = (Style)LookupResource("TitlePopupLabel")
			};
			dateRangeLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsForToday", converter: (IValueConverter)LookupResource("InverseBoolConverter")));
			var startDateSpan = new Span();
			startDateSpan.SetBinding(Span.TextProperty, new Binding("StartDate", converter: longDateConverter));
			var separatorSpan = new Span { Text = "-" };
			var endDateSpan = new Span();
			endDateSpan.SetBinding(Span.TextProperty, new Binding("EndDate", converter: longDateConverter));
			var dateRangeText = new FormattedString();
			dateRangeText.Spans.Add(startDateSpan);
			dateRangeText.Spans.Add(separatorSpan);
			dateRangeText.Spans.Add(endDateSpan);
			dateRangeLabel.FormattedText = dateRangeText;
			headerLayout.Children.Add(dateRangeLabel);

			var dayLabel = new Label();
			dayLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsForToday"));
			dayLabel.SetBinding(Label.TextProperty, new Binding("StartDate", converter: longDateConverter));
			dayLabel.Style = (Style)LookupResource("TitlePopupLabel");
			headerLayout.Children.Add(dayLabel);

			var cancelButton = new ImageButton();
			cancelButton.SetValue(Xamarin.Forms.AutomationProperties.NameProperty, Loop.App.Utilities.AutomationProperties.CancelButton);
			cancelButton.BackgroundColor = (Color)LookupResource("WhiteColor");
			cancelButton.SetBinding(ImageButton.CommandProperty, new Binding("CancelCommand"));
			Grid.SetColumn(cancelButton, 2);
			cancelButton.HorizontalOptions = LayoutOptions.End;
			cancelButton.IsOpaque = false;
			cancelButton.Source = (ImageSource)LookupResource("CrossPurple");
			cancelButton.VerticalOptions = LayoutOptions.Center;
			headerLayout.Children.Add(cancelButton);

			grid.Children.Add(headerLayout);

			// Allocation title and hint
			var allocationLayout = new StackLayout
			{
				Orientation = StackOrientation.Vertical,
				Padding = new Thickness(16, 0, 16, 0)
			};
			Grid.SetRow(allocationLayout, 1);

			var allocationTitleLayout = new StackLayout
			{
				Orientation = StackOrientation.Horizontal
			};

			var allocationLabel = new Label
			{
				FontFamily = (string)LookupResource("InterSemiBold"),
				FontSize = 14,
				HorizontalOptions = LayoutOptions.StartAndExpand,
				Text = Translate("StaffLeaveAllocation"),
				TextColor = (Color)LookupResource("BlackColor")
			};
			allocationTitleLayout.Children.Add(allocationLabel);

			var perWeekLabel = new Label
			{
				FontFamily = (string)LookupResource("InterRegular"),
				FontSize = 13,
				HorizontalOptions = LayoutOptions.End,
				Text = Translate("PerWeek"),
				TextColor = (Color)LookupResource("GreyColor")
			};
			allocationTitleLayout.Children.Add(perWeekLabel);

			allocationLayout.Children.Add(allocationTitleLayout);

			var selectWeekLabel = new Label
			{
				FontFamily = (string)LookupResource("InterRegular"),
				FontSize = 13,
				HorizontalOptions = LayoutOptions.StartAndExpand,
				Text = Translate("SelectWeekToSeeStaffOnLeave"),
				TextColor = (Color)LookupResource("GreyColor")
			};
			allocationLayout.Children.Add(selectWeekLabel);

			grid.Children.Add(allocationLayout);

			// Weekly leave summaries
			var summariesScrollView = new ScrollView
			{
				BackgroundColor = (Color)LookupResource("WhiteColor")
			};
			Grid.SetRow(summariesScrollView, 2);

			var summariesContainer = new StackLayout
			{
				Padding = new Thickness(0, 16),
				Spacing = 20
			};

			var summariesLayout = new StackLayout();
			summariesLayout.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("LeaveSummaries"));
			summariesLayout.Spacing = 0;
			BindableLayout.SetItemTemplate(summariesLayout, new DataTemplate(LoadLeaveSummaryTemplate));
			summariesContainer.Children.Add(summariesLayout);

			summariesScrollView.Content = summariesContainer;
			grid.Children.Add(summariesScrollView);

			var separatorLine = new ListSeparatorLineView
			{
				HeightRequest = 8
			};
			Grid.SetRow(separatorLine, 3);
			grid.Children.Add(separatorLine);

			// Staff on leave in the selected week
			var otherStaffCollectionView = new CollectionView
			{
				BackgroundColor = (Color)LookupResource("WhiteColor")
			};
			Grid.SetRow(otherStaffCollectionView, 4);
			otherStaffCollectionView.ItemTemplate = (DataTemplate)LookupResource("OtherStaffLeaveViewDataTemplate");
			otherStaffCollectionView.SetBinding(ItemsView.ItemsSourceProperty, new Binding("OtherStaff"));
			otherStaffCollectionView.SelectionMode = SelectionMode.None;

			var emptyView = new CollectionViewEmptyView();
			emptyView.SetBinding(CollectionViewEmptyView.IsEmptyProperty, new Binding("IsOtherStaffEmpty"));
			emptyView.NoResultsText = Translate("NoStaffLeaveAllocationMembersMessage");
			otherStaffCollectionView.EmptyView = emptyView;

			grid.Children.Add(otherStaffCollectionView);

			var activityIndicator = new ActivityIndicator();
			Grid.SetRowSpan(activityIndicator, 5);
			grid.Children.Add(activityIndicator);

			Content = grid;
		}

		/// <summary>
		/// Page resources, merged dictionaries included, win over application resources; a key
		/// found in neither yields null. A per-platform font gives this platform's value, as in XAML.
		/// </summary>
		private object LookupResource(string key)
		{
			if (Resources.TryGetValue(key, out var value))
				return value is OnPlatform<string> font ? (string)font : value;

			if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
				return value is OnPlatform<string> font ? (string)font : value;

			return null;
		}

		private static string Translate(string key)
		{
			// Runs the translate markup extension directly, with a null service provider, to get
			// the text for the key.
			return (string)new TranslateExtension { Text = key }.ProvideValue(null);
		}
	}
}
