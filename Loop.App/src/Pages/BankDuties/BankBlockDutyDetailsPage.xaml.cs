/*
 * Builds the block duty details page in code: a title bar, a refreshable list of duties grouped by
 * day, and an action area whose booking and interest buttons each show only when their view model
 * flag is true, ending with the block id. Resources come from FindResource, page dictionary before
 * the application's.
 */
using System.Diagnostics.CodeAnalysis;
using Loop.App.Converters;
using Loop.App.Styling;
using Loop.App.Views.Common;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.BankDuties
{
    /// <summary>
    /// Page for details of a bank block.
    /// </summary>
    [SuppressMessage("Style", "SA1601:Partial elements should be documented", Justification = "Not Needed")]
    public partial class BankBlockDutyDetailsPage : BaseContentPage
    {
        /// <summary>
        /// Resolves a localization key through the translate markup extension directly, since there
        /// is no XAML context; passing a null service provider works only if the extension does not
        /// need one.
        /// </summary>
        private static string Translate(string key)
        {
            return (string)((IMarkupExtension)new Utilities.TranslateExtension { Text = key }).ProvideValue(null);
        }

        private object FindResource(string key)
        {
            // Page resources are checked first, then the application dictionary; the application
            // indexer throws when the key is missing.
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value is OnPlatform<string> font ? (string)font : value;
            }

            value = Application.Current.Resources[key];
            return value is OnPlatform<string> appFont ? (string)appFont : value;
        }

        /// <summary>
        /// Rows are 50, star and auto, so the action area sizes to its visible buttons and the list
        /// takes the rest; the activity indicator spans rows 1 and 2.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ResourceDictionary();
            Resources = resources;
            resources.MergedDictionaries.Add(new RosteringResources());
            resources.Add("LocalizedLongDateWithDayConverter", new LocalizedLongDateWithDayConverter());
            resources.Add("GroupedBankDutyDataTemplate", CreateGroupedDutyItemTemplate());
            Resources = resources;

            var grid = new Grid
            {
                RowSpacing = 0d,
            };
            grid.SetValue(Grid.RowDefinitionsProperty, new RowDefinitionCollectionTypeConverter().ConvertFromInvariantString("50, *, Auto"));

            // Title bar with back button.
            var backButton = new ImageButton();
            backButton.SetValue(AutomationProperties.NameProperty, Utilities.AutomationProperties.BackButton);
            backButton.SetBinding(ImageButton.CommandProperty, "BaseUnconditionalNavigateBackCommand");
            backButton.Style = (Style)FindResource("IconBackImageButtonStyle");

            var titleView = new CustomTitleView();
            Grid.SetRow(titleView, 0);
            titleView.Title = Translate("BlockDutyDetails");
            titleView.SetValue(CustomTitleView.LeadingViewProperty, backButton);
            grid.Children.Add(titleView);

            // Duty list.
            var refreshView = new RefreshView();
            refreshView.SetBinding(RefreshView.CommandProperty, "RefreshCommand");
            Grid.SetRow(refreshView, 1);
            refreshView.SetBinding(RefreshView.IsRefreshingProperty, "IsRefreshing");

            var collectionView = new CollectionView();
            collectionView.BackgroundColor = (Color)FindResource("CollectionViewBackgroundColor");
            collectionView.ItemTemplate = (DataTemplate)FindResource("GroupedBankDutyDataTemplate");
            collectionView.SetBinding(ItemsView.ItemsSourceProperty, "GroupedBankDuties");
            collectionView.SelectionMode = SelectionMode.None;

            var emptyView = new CollectionViewEmptyView();
            emptyView.SetBinding(CollectionViewEmptyView.IsEmptyProperty, "IsEmpty");
            emptyView.NoResultsText = Translate("NoResult");
            collectionView.EmptyView = emptyView;

            refreshView.Content = collectionView;
            grid.Children.Add(refreshView);

            // Action area.
            var actionsLayout = new StackLayout();
            actionsLayout.BackgroundColor = (Color)FindResource("CollectionViewBackgroundColor");
            Grid.SetRow(actionsLayout, 2);
            actionsLayout.Padding = new Thickness(20d);
            actionsLayout.Spacing = 10d;

            var bookSubstantiveButton = new Button();
            bookSubstantiveButton.BackgroundColor = (Color)FindResource("GreenButtonColor");
            bookSubstantiveButton.SetBinding(Button.CommandProperty, "BookSubstantiveCommand");
            bookSubstantiveButton.CornerRadius = 10;
            bookSubstantiveButton.FontFamily = (string)FindResource("InterSemiBold");
            bookSubstantiveButton.FontSize = 16d;
            bookSubstantiveButton.SetBinding(IsVisibleProperty, "CanBookBlockSubstantive");
            bookSubstantiveButton.Margin = new Thickness(0d, 10d, 0d, 0d);
            bookSubstantiveButton.Text = Translate("BookSubstantive");
            bookSubstantiveButton.TextColor = (Color)FindResource("WhiteColor");
            actionsLayout.Children.Add(bookSubstantiveButton);

            var bookBankButton = new Button();
            bookBankButton.BackgroundColor = (Color)FindResource("GreenButtonColor");
            bookBankButton.SetBinding(Button.CommandProperty, "BookBankCommand");
            bookBankButton.CornerRadius = 10;
            bookBankButton.FontFamily = (string)FindResource("InterSemiBold");
            bookBankButton.FontSize = 16d;
            bookBankButton.SetBinding(IsVisibleProperty, "CanBookBlockBank");
            bookBankButton.Margin = new Thickness(0d, 10d, 0d, 0d);
            bookBankButton.Text = Translate("BookBlock");
            bookBankButton.TextColor = (Color)FindResource("WhiteColor");
            actionsLayout.Children.Add(bookBankButton);

            var expressInterestFrame = new Frame();
            expressInterestFrame.BackgroundColor = (Color)FindResource("GreenButtonColor");
            expressInterestFrame.CornerRadius = 10f;
            expressInterestFrame.HasShadow = false;
            expressInterestFrame.HeightRequest = 44d;
            expressInterestFrame.SetBinding(IsVisibleProperty, "CanExpressInterest");
            expressInterestFrame.Padding = new Thickness(0d);
            expressInterestFrame.VerticalOptions = LayoutOptions.EndAndExpand;

            var expressInterestTap = new TapGestureRecognizer();
            expressInterestTap.SetBinding(TapGestureRecognizer.CommandProperty, "ExpressInterestCommand");
            expressInterestTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
            expressInterestFrame.GestureRecognizers.Add(expressInterestTap);

            var expressInterestLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                Orientation = StackOrientation.Horizontal,
            };

            var expressInterestIcon = new Label();
            expressInterestIcon.FontFamily = (string)FindResource("AllocateIconsRegular");
            expressInterestIcon.FontSize = 24d;
            expressInterestIcon.HorizontalOptions = LayoutOptions.Center;
            expressInterestIcon.Margin = new Thickness(-5d, 0d, 0d, 0d);
            expressInterestIcon.Text = "\uE8DC";
            expressInterestIcon.TextColor = (Color)FindResource("WhiteColor");
            expressInterestIcon.VerticalOptions = LayoutOptions.Center;
            expressInterestLayout.Children.Add(expressInterestIcon);

            var expressInterestLabel = new Label();
            expressInterestLabel.FontFamily = (string)FindResource("InterSemiBold");
            expressInterestLabel.FontSize = 16d;
            expressInterestLabel.Text = Translate("ExpressInterest");
            expressInterestLabel.TextColor = (Color)FindResource("WhiteColor");
            expressInterestLabel.VerticalOptions = LayoutOptions.Center;
            expressInterestLayout.Children.Add(expressInterestLabel);

            expressInterestFrame.Content = expressInterestLayout;
            actionsLayout.Children.Add(expressInterestFrame);

            var removeInterestButton = new Button();
            removeInterestButton.BackgroundColor = (Color)FindResource("RemoveBackgroundRed");
            removeInterestButton.SetBinding(Button.CommandProperty, "RemoveInterestCommand");
            removeInterestButton.SetBinding(Button.CommandParameterProperty, new Binding("."));
            removeInterestButton.CornerRadius = 10;
            removeInterestButton.FontFamily = (string)FindResource("InterSemiBold");
            removeInterestButton.FontSize = 16d;
            removeInterestButton.SetBinding(IsVisibleProperty, "CanRemoveInterest");
            removeInterestButton.Text = Translate("RemoveInterest");
            removeInterestButton.TextColor = (Color)FindResource("WhiteColor");
            actionsLayout.Children.Add(removeInterestButton);

            var blockIdLabel = new Label();
            blockIdLabel.FontFamily = (string)FindResource("InterRegular");
            blockIdLabel.FontSize = 14d;
            blockIdLabel.HorizontalTextAlignment = TextAlignment.Center;

            var blockIdText = new FormattedString();
            blockIdText.Spans.Add(new Span { Text = Translate("BlockId") });
            blockIdText.Spans.Add(new Span { Text = " " });
            var blockIdValueSpan = new Span();
            blockIdValueSpan.SetBinding(Span.TextProperty, "BlockId");
            blockIdText.Spans.Add(blockIdValueSpan);
            blockIdLabel.FormattedText = blockIdText;
            actionsLayout.Children.Add(blockIdLabel);

            grid.Children.Add(actionsLayout);

            var activityIndicator = new ActivityIndicator();
            Grid.SetRow(activityIndicator, 1);
            Grid.SetRowSpan(activityIndicator, 2);
            grid.Children.Add(activityIndicator);

            var offlineMessageView = new OfflineMessageView();
            Grid.SetRow(offlineMessageView, 2);
            grid.Children.Add(offlineMessageView);

            Content = grid;
        }
    }
}
