/*
 * Builds one staff-member row in code: an avatar or initials, the name with status icons and
 * grade, a message button and a separator. Fields bind to the row's item, while commands bind to
 * the enclosing page.
 */
using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using Loop.App.Converters;
using Loop.App.Styling;
using Loop.App.Views.Common;
using Loop.App.Views.Users;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Roster.Duties.PersonalRoster
{
    public partial class AssignedStaffMemberView : ContentView
    {
        /// <summary>
        /// Resources must be assigned first, because the GetStaticResource calls below look in this
        /// dictionary before the application's.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ResourceDictionary();
            resources.MergedDictionaries.Add(new RosteringStyles());
            resources.Add("BoolToColorConverter", new BoolToColorConverter());
            Resources = resources;

            var boolToColorConverter = (IValueConverter)GetStaticResource("BoolToColorConverter");
            var inverseBoolConverter = (IValueConverter)GetStaticResource("InverseBoolConverter");

            var rootGrid = new Grid
            {
                RowSpacing = 0,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = 30 },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = 15 }
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = 1 }
                }
            };

            // Avatar
            var avatarLayout = new StackLayout { VerticalOptions = LayoutOptions.Center };
            Grid.SetColumn(avatarLayout, 0);

            var userTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            userTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.UserSelectedCommand", source: CreatePageSource()));
            userTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
            avatarLayout.GestureRecognizers.Add(userTap);

            var avatarImage = new CachedImage
            {
                Aspect = Aspect.AspectFill,
                HeightRequest = 30,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            avatarImage.SetBinding(VisualElement.IsEnabledProperty, new Binding("HasImage"));
            avatarImage.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasImage"));
            avatarImage.SetBinding(CachedImage.SourceProperty, new Binding("ImageUrl"));
            avatarImage.Transformations.Add(new CircleTransformation());
            avatarLayout.Children.Add(avatarImage);

            var initialsView = new UserInitialsView
            {
                HeightRequest = 30,
                WidthRequest = 30
            };
            initialsView.SetBinding(UserInitialsView.DefaultBackgroundColorProperty, new Binding("IsAssigned", converter: boolToColorConverter, converterParameter: "BlueAvatar,UnfilledDuty"));
            initialsView.SetBinding(UserInitialsView.FullNameProperty, new Binding("FullNameForAvatar"));
            initialsView.SetBinding(VisualElement.IsEnabledProperty, new Binding("HasImage", converter: inverseBoolConverter));
            initialsView.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasImage", converter: inverseBoolConverter));
            avatarLayout.Children.Add(initialsView);

            rootGrid.Children.Add(avatarLayout);

            // Name, duty status and grade
            var dutyGrid = new Grid
            {
                RowSpacing = 0,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star }
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = 18 },
                    new RowDefinition { Height = 26 }
                }
            };
            Grid.SetColumn(dutyGrid, 1);
            dutyGrid.SetValue(TouchEffect.AnimationDurationProperty, AnimationConfiguration.AnimationDuration);
            dutyGrid.SetBinding(TouchEffect.CommandProperty, new Binding("BindingContext.StaffMemberDutySelectedCommand", source: CreatePageSource()));
            dutyGrid.SetBinding(TouchEffect.CommandParameterProperty, new Binding("."));
            dutyGrid.SetValue(TouchEffect.DisallowTouchThresholdProperty, AnimationConfiguration.DisallowTouchThreshold);
            dutyGrid.SetValue(TouchEffect.NativeAnimationProperty, false);
            dutyGrid.SetValue(TouchEffect.NormalOpacityProperty, AnimationConfiguration.AnimationNormalOpacity);
            dutyGrid.SetValue(TouchEffect.PressedOpacityProperty, AnimationConfiguration.AnimationPressedOpacity);

            var nameLabel = new Label
            {
                Margin = new Thickness(0, 0, 0, 0),
                Style = (Style)GetStaticResource("BoldSecondaryLabelStyle")
            };
            Grid.SetRow(nameLabel, 0);
            Grid.SetColumn(nameLabel, 0);
            nameLabel.SetBinding(Label.TextProperty, new Binding("FullName"));
            dutyGrid.Children.Add(nameLabel);

            var detailsGrid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = 19 },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };
            Grid.SetRow(detailsGrid, 1);

            var statusFrame = new Frame
            {
                Margin = new Thickness(0, 0, 0, 9),
                Padding = new Thickness(0),
                CornerRadius = 6,
                HasShadow = false
            };
            statusFrame.SetBinding(VisualElement.BackgroundColorProperty, new Binding("IsAssigned", converter: boolToColorConverter, converterParameter: "NormalDayDuty,UnfilledDuty"));

            var statusIcons = new StackLayout();
            statusIcons.SetBinding(VisualElement.IsVisibleProperty, new Binding("Optional", converter: inverseBoolConverter));
            AddStatusIcon(statusIcons, "IsPrimary", "\uEC38");
            AddStatusIcon(statusIcons, "InCharge", "\uE8D0");
            AddStatusIcon(statusIcons, "IsBankDuty", "\uEF20");
            AddStatusIcon(statusIcons, "IsCollaborativeBankDuty", "\uE2BD");
            AddStatusIcon(statusIcons, "IsOnCall", "\uEC48");
            AddStatusIcon(statusIcons, "IsSupervised", "\uEC39");
            AddStatusIcon(statusIcons, "IsRequest", "\uE87D");
            AddStatusIcon(statusIcons, "IsFinalised", "\uF325");
            AddStatusIcon(statusIcons, "IsSubmitted", "\uF327");
            AddStatusIcon(statusIcons, "IsUnlocked", "\uF202");
            AddStatusIcon(statusIcons, "IsCancelled", "\uF229");
            AddStatusIcon(statusIcons, "IsDetached", "\uF0AC");
            statusFrame.Content = statusIcons;
            detailsGrid.Children.Add(statusFrame);

            var gradeLabel = new Label
            {
                Margin = new Thickness(0, 1, 0, 0),
                Style = (Style)GetStaticResource("DescriptionLabelStyle")
            };
            Grid.SetColumn(gradeLabel, 1);
            gradeLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsGradeVisible"));
            gradeLabel.SetBinding(Label.TextProperty, new Binding("Grade"));
            detailsGrid.Children.Add(gradeLabel);

            dutyGrid.Children.Add(detailsGrid);
            rootGrid.Children.Add(dutyGrid);

            // Message button
            var messageLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(messageLayout, 2);
            messageLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsCurrentUser", converter: inverseBoolConverter));

            var messageFrame = new Frame
            {
                Padding = new Thickness(0),
                BackgroundColor = (Color)GetStaticResource("LineDarkGrey"),
                CornerRadius = 15,
                HasShadow = false,
                HeightRequest = 30,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 30
            };

            var messageTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            messageTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.MessageUserCommand", source: CreatePageSource()));
            messageTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
            messageFrame.GestureRecognizers.Add(messageTap);

            var messageIcon = new Label { Text = "\uE0CA" };

            var canMessageTrigger = new DataTrigger(typeof(Label))
            {
                Binding = new Binding("CurrentUserCanMessageMember"),
                Value = "True"
            };
            canMessageTrigger.Setters.Add(new Setter { Property = VisualElement.StyleProperty, Value = GetStaticResource("MessageIconStyle") });
            messageIcon.Triggers.Add(canMessageTrigger);

            var cannotMessageTrigger = new DataTrigger(typeof(Label))
            {
                Binding = new Binding("CurrentUserCanMessageMember"),
                Value = "False"
            };
            cannotMessageTrigger.Setters.Add(new Setter { Property = VisualElement.StyleProperty, Value = GetStaticResource("DisabledActonIconStyle") });
            messageIcon.Triggers.Add(cannotMessageTrigger);

            messageFrame.Content = messageIcon;
            messageLayout.Children.Add(messageFrame);
            rootGrid.Children.Add(messageLayout);

            // Separator
            var separator = new ListSeparatorLineView { HeightRequest = 1 };
            Grid.SetRow(separator, 1);
            Grid.SetColumnSpan(separator, 3);
            rootGrid.Children.Add(separator);

            Content = rootGrid;
        }

        private void AddStatusIcon(StackLayout layout, string visibilityPath, string glyph)
        {
            var icon = new Label
            {
                Style = (Style)GetStaticResource("InChargeIconStyle"),
                Text = glyph
            };
            icon.SetBinding(VisualElement.IsVisibleProperty, new Binding(visibilityPath));
            layout.Children.Add(icon);
        }

        /// <summary>
        /// Lets row bindings reach commands on the nearest ancestor ContentPage's binding context.
        /// </summary>
        private static RelativeBindingSource CreatePageSource()
        {
            return new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(ContentPage));
        }

        /// <summary>
        /// Looks in this view's own resources first, then falls back to application-wide resources.
        /// </summary>
        private object GetStaticResource(string key)
        {
            if (Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            return Application.Current.Resources[key];
        }
    }
}
