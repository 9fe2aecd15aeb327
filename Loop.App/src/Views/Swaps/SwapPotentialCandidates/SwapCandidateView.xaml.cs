/*
 * Builds a swap candidate row in code: a circular photo or an initials view, name and title
 * labels, and a week strip where each day's duty list is bound to per-day properties of the
 * binding context. The local styles and converter are assigned to Resources before the grid is
 * built, so later lookups check them first.
 */
using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using Loop.App.Converters;
using Loop.App.Views.Common;
using Loop.App.Views.Users;
using Xamarin.Forms;

namespace Loop.App.Views.Swaps.SwapPotentialCandidates
{
	/// <summary>
	/// Represents the ui of SwapCandidateView
	/// </summary>
	public partial class SwapCandidateView : ContentView
	{
		/// <summary>
		/// The week grid has ten columns: a 3-unit gutter, FirstColumn, seven star columns and a
		/// closing gutter. The photo shares cell (0,0) with the initials view and is visible only
		/// when HasPhoto is true.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new ResourceDictionary();

			var dutiesStyle = new Style(typeof(Frame));
			dutiesStyle.Setters.Add(new Setter { Property = Xamarin.Forms.Layout.PaddingProperty, Value = new Thickness(0, 5) });
			dutiesStyle.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.Transparent });
			dutiesStyle.Setters.Add(new Setter { Property = Frame.HasShadowProperty, Value = false });
			dutiesStyle.Setters.Add(new Setter { Property = Xamarin.Forms.Layout.IsClippedToBoundsProperty, Value = true });
			resources.Add("DutiesStyle", dutiesStyle);

			var weekendDutiesStyle = new Style(typeof(Frame)) { BasedOn = dutiesStyle };
			weekendDutiesStyle.Setters.Add(new Setter { Property = Xamarin.Forms.Layout.PaddingProperty, Value = new Thickness(5) });
			weekendDutiesStyle.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.FromHex("#EDE2F9") });
			weekendDutiesStyle.Setters.Add(new Setter { Property = Frame.CornerRadiusProperty, Value = 3f });
			resources.Add("WeekendDutiesStyle", weekendDutiesStyle);

			var bytesToImageSourceConverter = new BytesToImageSourceConverter();
			resources.Add("BytesToImageSourceConverter", bytesToImageSourceConverter);
			this.Resources = resources;

			var rootGrid = new Grid
			{
				Margin = new Thickness(0, 10, 0, 0),
				BackgroundColor = (Color)FindStaticResource("WhiteColor"),
				ColumnSpacing = 5,
				RowSpacing = 5
			};
			rootGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50) });
			rootGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
			rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

			var avatar = new CachedImage
			{
				Aspect = Aspect.AspectFill,
				HeightRequest = 40,
				WidthRequest = 40,
				HorizontalOptions = LayoutOptions.End,
				VerticalOptions = LayoutOptions.Start
			};
			avatar.SetBinding(VisualElement.IsEnabledProperty, new Binding("HasPhoto"));
			avatar.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasPhoto"));
			avatar.SetBinding(CachedImage.SourceProperty, new Binding("Photo", converter: bytesToImageSourceConverter));
			avatar.Transformations.Add(new CircleTransformation());
			rootGrid.Children.Add(avatar);

			var userInitials = new UserInitialsView
			{
				HeightRequest = 40,
				WidthRequest = 40,
				HorizontalOptions = LayoutOptions.End,
				VerticalOptions = LayoutOptions.Start
			};
			rootGrid.Children.Add(userInitials);

			var nameAndTitle = new StackLayout
			{
				Margin = new Thickness(5, 0, 0, 0),
				VerticalOptions = LayoutOptions.Start
			};
			Grid.SetColumn(nameAndTitle, 1);

			var nameLabel = new Label
			{
				FontFamily = (string)FindStaticResource("InterSemiBold"),
				FontSize = 15,
				TextColor = (Color)FindStaticResource("DarkTextColor")
			};
			nameAndTitle.Children.Add(nameLabel);

			var titleLabel = new Label
			{
				Margin = new Thickness(0, -5, 0, 0),
				FontFamily = (string)FindStaticResource("InterRegular"),
				FontSize = 14,
				TextColor = (Color)FindStaticResource("DarkGreyText")
			};
			nameAndTitle.Children.Add(titleLabel);
			rootGrid.Children.Add(nameAndTitle);

			var weekGrid = new Grid
			{
				BackgroundColor = (Color)FindStaticResource("WhiteColor"),
				ColumnSpacing = 5,
				RowSpacing = 0
			};
			Grid.SetRow(weekGrid, 1);
			Grid.SetColumn(weekGrid, 0);
			Grid.SetColumnSpan(weekGrid, 2);
			weekGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			weekGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
			weekGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3) });
			var firstColumn = new ColumnDefinition { Width = GridLength.Star };
			weekGrid.ColumnDefinitions.Add(firstColumn);
			for (int i = 0; i < 7; i++)
			{
				weekGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
			}
			weekGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3) });

			var mondayDuties = CreateDayDutiesLayout("Monday");
			var mondayLoader = new MondayDutiesTemplateLoader { root = this };
			var mondayTemplate = new DataTemplate(mondayLoader.LoadDataTemplate);
			mondayLoader.parentValues = new object[] { mondayTemplate, mondayDuties, weekGrid, rootGrid, this };
			BindableLayout.SetItemTemplate(mondayDuties, mondayTemplate);
			weekGrid.Children.Add(mondayDuties);

			var tuesdayDuties = CreateDayDutiesLayout("Tuesday");
			var tuesdayLoader = new TuesdayDutiesTemplateLoader { root = this };
			var tuesdayTemplate = new DataTemplate(tuesdayLoader.LoadDataTemplate);
			tuesdayLoader.parentValues = new object[] { tuesdayTemplate, tuesdayDuties, weekGrid, rootGrid, this };
			BindableLayout.SetItemTemplate(tuesdayDuties, tuesdayTemplate);
			weekGrid.Children.Add(tuesdayDuties);

			var wednesdayDuties = CreateDayDutiesLayout("Wednesday");
			var wednesdayLoader = new WednesdayDutiesTemplateLoader { root = this };
			var wednesdayTemplate = new DataTemplate(wednesdayLoader.LoadDataTemplate);
			wednesdayLoader.parentValues = new object[] { wednesdayTemplate, wednesdayDuties, weekGrid, rootGrid, this };
			BindableLayout.SetItemTemplate(wednesdayDuties, wednesdayTemplate);
			weekGrid.Children.Add(wednesdayDuties);

			var thursdayDuties = CreateDayDutiesLayout("Thursday");
			var thursdayLoader = new ThursdayDutiesTemplateLoader { root = this };
			var thursdayTemplate = new DataTemplate(thursdayLoader.LoadDataTemplate);
			thursdayLoader.parentValues = new object[] { thursdayTemplate, thursdayDuties, weekGrid, rootGrid, this };
			BindableLayout.SetItemTemplate(thursdayDuties, thursdayTemplate);
			weekGrid.Children.Add(thursdayDuties);

			var fridayDuties = CreateDayDutiesLayout("Friday");
			var fridayLoader = new FridayDutiesTemplateLoader { root = this };
			var fridayTemplate = new DataTemplate(fridayLoader.LoadDataTemplate);
			fridayLoader.parentValues = new object[] { fridayTemplate, fridayDuties, weekGrid, rootGrid, this };
			BindableLayout.SetItemTemplate(fridayDuties, fridayTemplate);
			weekGrid.Children.Add(fridayDuties);

			var saturdayDuties = CreateDayDutiesLayout("Saturday");
			var saturdayLoader = new SaturdayDutiesTemplateLoader { root = this };
			var saturdayTemplate = new DataTemplate(saturdayLoader.LoadDataTemplate);
			saturdayLoader.parentValues = new object[] { saturdayTemplate, saturdayDuties, weekGrid, rootGrid, this };
			BindableLayout.SetItemTemplate(saturdayDuties, saturdayTemplate);
			weekGrid.Children.Add(saturdayDuties);

			var sundayDuties = CreateDayDutiesLayout("Sunday");
			var sundayLoader = new SundayDutiesTemplateLoader { root = this };
			var sundayTemplate = new DataTemplate(sundayLoader.LoadDataTemplate);
			sundayLoader.parentValues = new object[] { sundayTemplate, sundayDuties, weekGrid, rootGrid, this };
			BindableLayout.SetItemTemplate(sundayDuties, sundayTemplate);
			weekGrid.Children.Add(sundayDuties);

			rootGrid.Children.Add(weekGrid);

			var separator = new ListSeparatorLineView
			{
				BackgroundColor = (Color)FindStaticResource("GreyColor")
			};
			Grid.SetRow(separator, 2);
			Grid.SetColumnSpan(separator, 2);
			rootGrid.Children.Add(separator);

			SwapCandidateViewControl = this;
			Avatar = avatar;
			UserInitials = userInitials;
			NameLabel = nameLabel;
			TitleLabel = titleLabel;
			FirstColumn = firstColumn;

			this.Content = rootGrid;
		}

		/// <summary>
		/// For "Monday", this binds MondayColumnNumber, MondayDuties and HasDutyOnMonday, so the
		/// binding context needs all three per day.
		/// </summary>
		private static StackLayout CreateDayDutiesLayout(string day)
		{
			var layout = new StackLayout();
			Grid.SetRow(layout, 0);
			// The column comes from the bound data rather than a fixed index, so each day's
			// position in the week strip depends on the binding context; column 0 and the last
			// column are 3-unit gutters.
			layout.SetBinding(Grid.ColumnProperty, new Binding(day + "ColumnNumber"));
			layout.SetBinding(BindableLayout.ItemsSourceProperty, new Binding(day + "Duties"));
			layout.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasDutyOn" + day));
			return layout;
		}

		private object FindStaticResource(string key)
		{
			if (this.Resources != null && this.Resources.TryGetValue(key, out object value))
			{
				return value;
			}

			// Keys not in this view's own dictionary must exist in the application resources, or
			// the indexer throws. A per-platform value (the fonts) gives this platform's, as it does in XAML.
			var appValue = Application.Current.Resources[key];
			return appValue is OnPlatform<string> font ? (string)font : appValue;
		}
	}
}
