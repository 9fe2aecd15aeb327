/*
 * Builds the menu page for a user not yet connected to an organisation, in code: merges two style
 * dictionaries into the page resources, then lays out a title bar, a refreshable scrolling area of
 * navigation tiles, a connect prompt and a menu list. A loading indicator and an offline banner
 * share the scrolling area's row. Commands and visibility come from bindings, while resources and
 * translations are resolved once during building.
 */
using System.Collections.Generic;
using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using Loop.App.Styling;
using Loop.App.Utilities;
using Loop.App.Views.Common;
using Loop.App.Views.Menu;
using Loop.App.Views.Users;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Unconnected
{
	public partial class UnconnectedMenuPage : BaseContentPage
	{
		/// <summary>
		/// Resources is assigned before any FindResource call because lookups check the page
		/// dictionary first, so page-only styles would otherwise throw.
		/// </summary>
		private void InitializeComponent()
		{
			var pageResources = new ResourceDictionary();
			pageResources.MergedDictionaries.Add(new UnconnectedStyles());
			var rosteringResources = new ResourceDictionary();
			rosteringResources.MergedDictionaries.Add(new RosteringStyles());
			pageResources.Add(rosteringResources);
			Resources = pageResources;

			var rootGrid = new Grid
			{
				BackgroundColor = (Color)FindResource("MenuBackground"),
				RowDefinitions = new RowDefinitionCollection
				{
					new RowDefinition { Height = new GridLength(5) },
					new RowDefinition { Height = GridLength.Auto },
					new RowDefinition { Height = GridLength.Star }
				}
			};

			// Title bar
			var titleView = new CustomTitleView
			{
				Margin = new Thickness(15, 0)
			};
			Grid.SetRow(titleView, 1);

			var organisationsButton = new ImageButton
			{
				Source = (ImageSource)FindResource("CustomerTrustWhite"),
				BackgroundColor = Color.Transparent,
				CommandParameter = "OrganisationsPage"
			};
			organisationsButton.SetBinding(ImageButton.CommandProperty, new Binding("BaseNavigateToCommand"));

			var organisationsInnerFrame = new Frame
			{
				Padding = new Thickness(5),
				BackgroundColor = (Color)FindResource("MenuCustomerTrustBackground"),
				CornerRadius = 15f,
				HasShadow = false,
				Content = organisationsButton
			};

			var organisationsOuterFrame = new Frame
			{
				Padding = new Thickness(2),
				BackgroundColor = (Color)FindResource("WhiteColor"),
				CornerRadius = 18f,
				HasShadow = false,
				HeightRequest = 32d,
				WidthRequest = 32d,
				HorizontalOptions = LayoutOptions.StartAndExpand,
				VerticalOptions = LayoutOptions.StartAndExpand,
				Content = organisationsInnerFrame
			};
			titleView.SetValue(CustomTitleView.LeadingViewProperty, organisationsOuterFrame);

			var trailingLayout = new StackLayout
			{
				VerticalOptions = LayoutOptions.StartAndExpand,
				HorizontalOptions = LayoutOptions.EndAndExpand,
				Orientation = StackOrientation.Horizontal,
				Spacing = 15d
			};

			var searchButton = new Button
			{
				HorizontalOptions = LayoutOptions.End,
				Style = (Style)FindResource("IconSearchButtonStyle")
			};
			searchButton.SetBinding(Button.CommandProperty, new Binding("UnconnectedPopupCommand"));
			trailingLayout.Children.Add(searchButton);

			var profileImage = new CachedImage
			{
				HeightRequest = 40d,
				WidthRequest = 40d
			};
			profileImage.SetBinding(VisualElement.IsVisibleProperty, new Binding("UserProfile.HasImage"));
			profileImage.SetBinding(CachedImage.SourceProperty, new Binding("UserProfile.ImageUrl"));
			profileImage.Transformations.Add(new CircleTransformation(40d, "#FFFFFF"));
			trailingLayout.Children.Add(profileImage);

			var userInitials = new UserInitialsView
			{
				HeightRequest = 40d,
				WidthRequest = 40d
			};
			userInitials.SetBinding(VisualElement.IsVisibleProperty, new Binding("UserProfile.HasImage", converter: (IValueConverter)FindResource("InverseBoolConverter")));
			userInitials.SetBinding(UserInitialsView.FullNameProperty, new Binding("UserProfile.Name"));
			trailingLayout.Children.Add(userInitials);

			titleView.SetValue(CustomTitleView.TrailingViewProperty, trailingLayout);
			rootGrid.Children.Add(titleView);

			// Scrollable content
			var refreshView = new RefreshView();
			Grid.SetRow(refreshView, 2);
			refreshView.SetBinding(RefreshView.CommandProperty, new Binding("RefreshCommand"));
			refreshView.SetBinding(RefreshView.IsRefreshingProperty, new Binding("IsRefreshing"));

			var contentLayout = new StackLayout
			{
				Padding = new Thickness(20d, 0),
				Spacing = 20d
			};

			var blobGrid = new Grid
			{
				RowSpacing = 10d,
				ColumnSpacing = 20d,
				RowDefinitions = new RowDefinitionCollection
				{
					new RowDefinition { Height = GridLength.Auto },
					new RowDefinition { Height = GridLength.Auto },
					new RowDefinition { Height = GridLength.Auto }
				},
				ColumnDefinitions = new ColumnDefinitionCollection
				{
					new ColumnDefinition { Width = GridLength.Star },
					new ColumnDefinition { Width = GridLength.Star }
				}
			};

			var groupsItem = new MenuBlobItemView();
			Grid.SetRow(groupsItem, 0);
			Grid.SetColumn(groupsItem, 0);
			groupsItem.SetBinding(MenuBlobItemView.CommandProperty, new Binding("BaseNavigateToCommand"));
			groupsItem.SetValue(MenuBlobItemView.CommandParameterProperty, NavigationRoutes.UnconnectedGroups);
			groupsItem.Title = Translate("Groups");
			groupsItem.SetValue(MenuBlobItemView.IconProperty, "\ue8d3");
			groupsItem.IconColor = (Color)FindResource("Blue");
			blobGrid.Children.Add(groupsItem);

			var pagesItem = new MenuBlobItemView();
			Grid.SetRow(pagesItem, 0);
			Grid.SetColumn(pagesItem, 1);
			pagesItem.SetBinding(MenuBlobItemView.CommandProperty, new Binding("BaseNavigateToCommand"));
			pagesItem.SetValue(MenuBlobItemView.CommandParameterProperty, NavigationRoutes.UnconnectedPages);
			pagesItem.Title = Translate("Pages");
			pagesItem.SetValue(MenuBlobItemView.IconProperty, "\ue85d");
			pagesItem.IconColor = (Color)FindResource("Blue");
			blobGrid.Children.Add(pagesItem);

			var peopleItem = new MenuBlobItemView();
			Grid.SetRow(peopleItem, 1);
			Grid.SetColumn(peopleItem, 0);
			peopleItem.SetBinding(MenuBlobItemView.CommandProperty, new Binding("BaseNavigateToCommand"));
			peopleItem.SetValue(MenuBlobItemView.CommandParameterProperty, NavigationRoutes.UnconnectedPeople);
			peopleItem.Title = Translate("People");
			peopleItem.SetValue(MenuBlobItemView.IconProperty, "\ue7fd");
			peopleItem.IconColor = (Color)FindResource("Blue");
			blobGrid.Children.Add(peopleItem);

			contentLayout.Children.Add(blobGrid);

			var connectLayout = new StackLayout
			{
				Spacing = 5d
			};

			var almostConnectedLabel = new Label
			{
				FontFamily = (string)FindResource("InterSemiBold"),
				FontSize = 20d,
				HorizontalTextAlignment = TextAlignment.Center,
				Text = Translate("YouAreAlmostConnected"),
				TextColor = (Color)FindResource("WhiteColor")
			};
			connectLayout.Children.Add(almostConnectedLabel);

			var messageLabel = new Label
			{
				FontFamily = (string)FindResource("InterRegular"),
				FontSize = 16d,
				HorizontalTextAlignment = TextAlignment.Center,
				Text = Translate("UnconnectedMenuMessage"),
				TextColor = (Color)FindResource("WhiteColor")
			};
			connectLayout.Children.Add(messageLabel);

			var connectButton = new Button
			{
				Margin = new Thickness(0, 10),
				Style = (Style)FindResource("ConnectOrganizationButtonStyle"),
				Text = Translate("ConnectToMyOrganisation")
			};
			connectButton.SetBinding(Button.CommandProperty, new Binding("ConnectToOrganizationCommand"));
			connectLayout.Children.Add(connectButton);

			contentLayout.Children.Add(connectLayout);

			var menuFrame = new Frame
			{
				Margin = new Thickness(0, 0, 0, 30),
				Padding = new Thickness(0),
				CornerRadius = 10f,
				HasShadow = false,
				BackgroundColor = (Color)FindResource("WhiteColor"),
				BorderColor = (Color)FindResource("WhiteColor")
			};

			var menuLayout = new StackLayout();

			var policiesItem = new MenuItemView();
			policiesItem.SetBinding(MenuItemView.CommandProperty, new Binding("UnconnectedPopupCommand"));
			policiesItem.Title = Translate("Policies");
			policiesItem.SetValue(MenuItemView.IconProperty, "\ue0e0");
			policiesItem.IconColor = (Color)FindResource("IconGrayColor");
			menuLayout.Children.Add(policiesItem);

			menuLayout.Children.Add(new ListSeparatorLineView { HorizontalOptions = LayoutOptions.FillAndExpand });

			var reportItem = new MenuItemView();
			reportItem.SetBinding(MenuItemView.CommandProperty, new Binding("UnconnectedPopupCommand"));
			reportItem.Title = Translate("Report");
			reportItem.SubTitle = Translate("MoreMenuReportSecondaryLabel");
			reportItem.SetValue(MenuItemView.IconProperty, "\ue645");
			reportItem.IconColor = (Color)FindResource("IconGrayColor");
			menuLayout.Children.Add(reportItem);

			menuLayout.Children.Add(new ListSeparatorLineView { HorizontalOptions = LayoutOptions.FillAndExpand });

			var settingsItem = new MenuItemView();
			settingsItem.SetBinding(MenuItemView.CommandProperty, new Binding("BaseNavigateToCommand"));
			settingsItem.SetValue(MenuItemView.CommandParameterProperty, NavigationRoutes.Settings);
			settingsItem.Title = Translate("SettingsAndPrivacy");
			settingsItem.SubTitle = Translate("MoreMenuSettingsSecondaryLabel");
			settingsItem.SetValue(MenuItemView.IconProperty, "\ue8b8");
			settingsItem.IconColor = (Color)FindResource("IconGrayColor");
			menuLayout.Children.Add(settingsItem);

			menuLayout.Children.Add(new ListSeparatorLineView { HorizontalOptions = LayoutOptions.FillAndExpand });

			var logOutItem = new MenuItemView();
			logOutItem.SetBinding(MenuItemView.CommandProperty, new Binding("LogOutCommand"));
			logOutItem.Title = Translate("LogOut");
			logOutItem.SetValue(MenuItemView.IconProperty, "\ue566");
			logOutItem.IconColor = (Color)FindResource("IconGrayColor");
			menuLayout.Children.Add(logOutItem);

			menuFrame.Content = menuLayout;
			contentLayout.Children.Add(menuFrame);

			var scrollView = new ScrollView
			{
				Content = contentLayout
			};
			refreshView.Content = scrollView;
			rootGrid.Children.Add(refreshView);

			var activityIndicator = new ActivityIndicator();
			Grid.SetRow(activityIndicator, 2);
			rootGrid.Children.Add(activityIndicator);

			var offlineMessage = new OfflineMessageView();
			Grid.SetRow(offlineMessage, 2);
			rootGrid.Children.Add(offlineMessage);

			Content = rootGrid;
		}

		/// <summary>
		/// Looks in the page's dictionaries first, then the application's, so a page style
		/// overrides an app-wide key of the same name; a key found in neither throws rather than
		/// returning null.
		/// </summary>
		private object FindResource(string key)
		{
			if (Resources != null && Resources.TryGetValue(key, out var value))
				return Platform(value);
			if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
				return Platform(value);
			throw new KeyNotFoundException($"Resource '{key}' not found.");
		}

		/// <summary>
		/// A per-platform resource (the fonts) gives this platform's value, as it does in XAML.
		/// </summary>
		private static object Platform(object value) => value is OnPlatform<string> onPlatform ? (string)onPlatform : value;

		/// <summary>
		/// Resolves the translation eagerly with no service provider, so the text is fixed at build
		/// time.
		/// </summary>
		private static string Translate(string key)
		{
			var extension = new TranslateExtension { Text = key };
			return (string)((IMarkupExtension)extension).ProvideValue(null);
		}
	}
}
