/*
 * Builds a timeline poll card in code: a header with the author's photo or initials, name, date
 * and timeline, then the question as linked text, one row per answer, a vote button and a thanks
 * message. The six command properties are set by the host; each tap binds to them with this view
 * as the source, while its parameter comes from the card's binding context (PostDto,
 * Poll.Question, the whole item or the tapped answer). InitializeComponent fills the local
 * resource dictionary first, so both lookup helpers, GetStaticResource while the card is built and
 * GetResource while answer rows are built, find the local converters and styles before the
 * application ones. The vote button and the thanks label bind to IsPollVoted in opposite ways, so
 * exactly one of them shows.
 */
using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using Loop.App.Converters;
using Loop.App.Effects;
using Loop.App.Styling;
using Loop.App.Views.Common;
using Loop.App.Views.Users;
using Loop.Core.Social.Premium.Models;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Timeline
{
	public partial class TimelinePollPostView : ContentView
	{
        /// <summary>
        /// Each command property comes from CommandProperty, so it holds an ICommand, defaults to
        /// null and has no change callback; the bindings inside the card read it directly.
        /// </summary>
        public static readonly BindableProperty AvatarPressedCommandProperty = CommandProperty(nameof(AvatarPressedCommand));
        public static readonly BindableProperty TimelinePressedCommandProperty = CommandProperty(nameof(TimelinePressedCommand));
        public static readonly BindableProperty HyperlinkPressedCommandProperty = CommandProperty(nameof(HyperlinkPressedCommand));
        public static readonly BindableProperty TextLongPressCommandProperty = CommandProperty(nameof(TextLongPressCommand));
        public static readonly BindableProperty PollVoteCommandProperty = CommandProperty(nameof(PollVoteCommand));
        public static readonly BindableProperty PollSwitchVoteCommandProperty = CommandProperty(nameof(PollSwitchVoteCommand));

        /// <summary>
        /// Set to this as the first step of InitializeComponent. Answer rows use it as their
        /// binding source when the layout builds them, which happens only after InitializeComponent
        /// has set the field.
        /// </summary>
        private TimelinePollPostView TimelinePollPostViewControl;

        /// <summary>
        /// Takes the post (PostDto).
        /// </summary>
        public ICommand AvatarPressedCommand
        {
            // Returns null until the host binds or sets a command. A tap then finds no command, so
            // nothing runs.
            get => (ICommand)GetValue(AvatarPressedCommandProperty);
            set => SetValue(AvatarPressedCommandProperty, value);
        }

        /// <summary>
        /// Takes the post (PostDto).
        /// </summary>
        public ICommand TimelinePressedCommand
        {
            get => (ICommand)GetValue(TimelinePressedCommandProperty);
            set => SetValue(TimelinePressedCommandProperty, value);
        }

        /// <summary>
        /// Takes the link pressed.
        /// </summary>
        public ICommand HyperlinkPressedCommand
        {
            get => (ICommand)GetValue(HyperlinkPressedCommandProperty);
            set => SetValue(HyperlinkPressedCommandProperty, value);
        }

        /// <summary>
        /// Takes the question's text.
        /// </summary>
        public ICommand TextLongPressCommand
        {
            get => (ICommand)GetValue(TextLongPressCommandProperty);
            set => SetValue(TextLongPressCommandProperty, value);
        }

        /// <summary>
        /// Takes the timeline post of the poll.
        /// </summary>
        public ICommand PollVoteCommand
        {
            get => (ICommand)GetValue(PollVoteCommandProperty);
            set => SetValue(PollVoteCommandProperty, value);
        }

        /// <summary>
        /// Takes the answer tapped.
        /// </summary>
        public ICommand PollSwitchVoteCommand
        {
            get => (ICommand)GetValue(PollSwitchVoteCommandProperty);
            set => SetValue(PollSwitchVoteCommandProperty, value);
        }

        public TimelinePollPostView()
        {
            // Builds the whole card and its resources in code.
            InitializeComponent();
        }

        /// <summary>
        /// A new DataTemplate, and so a fresh factory delegate, is built on every read. Each answer
        /// row gets its own grid from CreatePollAnswerView.
        /// </summary>
        private DataTemplate PollAnswerTemplate => new DataTemplate(CreatePollAnswerView);

        private View CreatePollAnswerView()
        {
            // Four star columns each take a quarter of the row's width. Column 3 is the only one
            // with content besides the answer text.
            var grid = new Grid
            {
                Padding = new Thickness(0, 10),
                BackgroundColor = (Color)GetResource("LighterGreyColor"),
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star }
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto }
                }
            };

            var tapGesture = new TapGestureRecognizer();
            // The command is bound to the control, not to the row's binding context, because the
            // answer item does not carry the vote command. The tapped answer itself is passed as
            // the parameter.
            tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("PollSwitchVoteCommand", source: TimelinePollPostViewControl));
            tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
            grid.GestureRecognizers.Add(tapGesture);

            var answerLabel = new Label
            {
                Padding = new Thickness(16, 0, 0, 0),
                Style = (Style)GetResource("TimelineLabelCaption"),
                VerticalOptions = LayoutOptions.Center
            };
            // Answer, and the IsAnswered, Votes, Ratio and IsSelected values below, are read from
            // the answer item that is this row's binding context.
            answerLabel.SetBinding(Label.TextProperty, "Answer");
            Grid.SetColumn(answerLabel, 0);
            // The text spans three of the four equal columns, leaving the last quarter of the row
            // for the result or the selection mark.
            Grid.SetColumnSpan(answerLabel, 3);
            grid.Children.Add(answerLabel);

            var resultLayout = new StackLayout
            {
                Padding = new Thickness(0, 0, 16, 0),
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.Center
            };
            // The result layout and the selection icon share column 3. Their IsVisible bindings
            // are opposite, so only one of them shows for a given IsAnswered value.
            resultLayout.SetBinding(VisualElement.IsVisibleProperty, "IsAnswered");
            // Because of EndAndExpand, the votes and bar sit against the right edge of column 3.
            Grid.SetColumn(resultLayout, 3);

            var votesLabel = new Label
            {
                Margin = new Thickness(0),
                Style = (Style)GetResource("TimelineLabelBody"),
                VerticalOptions = LayoutOptions.FillAndExpand,
                VerticalTextAlignment = TextAlignment.Center
            };
            // Votes appears as text to the left of the ratio bar.
            votesLabel.SetBinding(Label.TextProperty, "Votes");
            resultLayout.Children.Add(votesLabel);

            var ratioBar = new BoxView
            {
                CornerRadius = 5,
                HeightRequest = 20,
                VerticalOptions = LayoutOptions.Center
            };
            // Ratio drives both the bar's color and its width through two converters, so a change
            // in Ratio updates both at once.
            ratioBar.SetBinding(VisualElement.BackgroundColorProperty, new Binding("Ratio", converter: (IValueConverter)GetResource("PercentageToColorConverter")));
            ratioBar.SetBinding(VisualElement.WidthRequestProperty, new Binding("Ratio", converter: (IValueConverter)GetResource("PercentageToWidthConverter")));
            resultLayout.Children.Add(ratioBar);
            grid.Children.Add(resultLayout);

            var selectionIcon = new Image
            {
                HorizontalOptions = LayoutOptions.End,
                Style = (Style)GetResource("IconStyle")
            };
            // The mark shows while IsAnswered is false, which is when the result layout is hidden.
            selectionIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsAnswered", converter: (IValueConverter)GetResource("InverseBoolConverter")));
            // The converter parameter holds two comma-separated names. It is the selected one
            // first, then the unselected one.
            selectionIcon.SetBinding(Image.SourceProperty, new Binding("IsSelected", converter: (IValueConverter)GetResource("SelectedIconConverter"), converterParameter: "VoteChecked,UnselectedMark"));
            Grid.SetColumn(selectionIcon, 3);
            grid.Children.Add(selectionIcon);

            // Each call returns a new grid with its own gesture recognizer, so rows never share
            // views or bindings.
            return grid;
        }

        /// <summary>
        /// Used only while answer rows are built. By then Resources already holds the local
        /// dictionary.
        /// </summary>
        private object GetResource(string key)
        {
            // A key found in the view's own resources overrides the application-wide one. A
            // missing key in both makes the indexer throw when the row is built.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;

            return Application.Current.Resources[key];
        }

        /// <summary>
        /// Registers a property with the given name, the ICommand type and this view as the
        /// declaring type. The default mode and the default value of null apply.
        /// </summary>
        private static BindableProperty CommandProperty(string name) =>
            BindableProperty.Create(name, typeof(ICommand), typeof(TimelinePollPostView));

		/// <summary>
		/// Resources is assigned before styles are looked up, so later GetStaticResource calls can
		/// find converters and styles defined here.
		/// </summary>
		private void InitializeComponent()
		{
			TimelinePollPostViewControl = this;

			var resources = new ResourceDictionary();
			resources.MergedDictionaries.Add(new TimelineStyles());
			resources.Add("PercentageToColorConverter", new PercentageToColorConverter());
			resources.Add("PercentageToWidthConverter", new PercentageToWidthConverter());
			resources.Add("SelectedIconConverter", new BooleanToSelectedIconConverter());
			resources.Add("BoolToColorConverter", new BoolToColorConverter());
			resources.Add("LocalizedLongDateConverter", new LocalizedLongDateConverter());

			var iconStyle = new Style(typeof(Image));
			iconStyle.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = 24d });
			iconStyle.Setters.Add(new Setter { Property = VisualElement.WidthRequestProperty, Value = 24d });
			iconStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center });
			iconStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Start });
			iconStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(0, 0, 16, 0) });
			resources.Add("IconStyle", iconStyle);

			Resources = resources;

			var voteButtonStyle = new Style(typeof(Button));
			voteButtonStyle.Setters.Add(new Setter { Property = RoundCornersEffect.CornerRadiusProperty, Value = 12 });
			voteButtonStyle.Setters.Add(new Setter { Property = Button.FontFamilyProperty, Value = GetStaticResource("InterSemiBold") });
			voteButtonStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(0, 10, 0, 14) });
			voteButtonStyle.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = 32d });
			voteButtonStyle.Setters.Add(new Setter { Property = VisualElement.WidthRequestProperty, Value = 80d });
			voteButtonStyle.Setters.Add(new Setter { Property = Button.PaddingProperty, Value = new Thickness(0) });
			voteButtonStyle.Setters.Add(new Setter { Property = Button.TextColorProperty, Value = GetStaticResource("WhiteColor") });
			voteButtonStyle.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = GetStaticResource("TabPurple") });
			voteButtonStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Start });
			voteButtonStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.End });
			resources.Add("VoteButton", voteButtonStyle);

			var mainLayout = new StackLayout
			{
				Style = (Style)GetStaticResource("TimelineCellMainStackLayout")
			};
			mainLayout.SetBinding(VisualElement.BackgroundColorProperty, new Binding("IsRemoved",
				converter: (IValueConverter)GetStaticResource("BoolToColorConverter"),
				converterParameter: "LineLightGrey,WhiteColor"));

			var headerGrid = new Grid
			{
				Margin = new Thickness(16, 6, 16, 0),
				RowSpacing = 0,
				RowDefinitions =
				{
					new RowDefinition { Height = 25 },
					new RowDefinition { Height = 25 }
				},
				ColumnDefinitions =
				{
					new ColumnDefinition { Width = 40 },
					new ColumnDefinition { Width = GridLength.Auto },
					new ColumnDefinition { Width = GridLength.Auto },
					new ColumnDefinition { Width = GridLength.Star },
					new ColumnDefinition { Width = 30 }
				}
			};

			var avatarImage = new CachedImage
			{
				Style = (Style)GetStaticResource("TimelinePostAvatarImage"),
				Aspect = Aspect.AspectFit
			};
			Grid.SetRowSpan(avatarImage, 2);
			Grid.SetColumn(avatarImage, 0);
			avatarImage.SetBinding(VisualElement.IsEnabledProperty, "HasAvatar");
			avatarImage.SetBinding(VisualElement.IsVisibleProperty, "HasAvatar");
			avatarImage.SetBinding(CachedImage.SourceProperty, "Avatar");
			avatarImage.Transformations.Add(new CircleTransformation());
			var avatarTap = new TapGestureRecognizer();
			avatarTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("AvatarPressedCommand", source: this));
			avatarTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, "PostDto");
			avatarImage.GestureRecognizers.Add(avatarTap);
			headerGrid.Children.Add(avatarImage);

			var initialsView = new UserInitialsView
			{
				HeightRequest = 40,
				MinimumHeightRequest = 40,
				MinimumWidthRequest = 40,
				WidthRequest = 40
			};
			Grid.SetRowSpan(initialsView, 2);
			Grid.SetColumn(initialsView, 0);
			initialsView.SetBinding(UserInitialsView.FullNameProperty, "Author");
			initialsView.SetBinding(VisualElement.IsEnabledProperty, new Binding("HasAvatar",
				converter: (IValueConverter)GetStaticResource("InverseBoolConverter")));
			initialsView.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasAvatar",
				converter: (IValueConverter)GetStaticResource("InverseBoolConverter")));
			var initialsTap = new TapGestureRecognizer();
			initialsTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("AvatarPressedCommand", source: this));
			initialsTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, "PostDto");
			initialsView.GestureRecognizers.Add(initialsTap);
			headerGrid.Children.Add(initialsView);

			var authorLabel = new Label
			{
				HorizontalOptions = LayoutOptions.StartAndExpand,
				LineBreakMode = LineBreakMode.TailTruncation,
				Style = (Style)GetStaticResource("TimelineLabelCaption"),
				VerticalOptions = LayoutOptions.Center
			};
			Grid.SetRow(authorLabel, 0);
			Grid.SetColumn(authorLabel, 1);
			Grid.SetColumnSpan(authorLabel, 3);
			authorLabel.SetBinding(Label.TextProperty, "Author");
			headerGrid.Children.Add(authorLabel);

			var dateLabel = new Label
			{
				Style = (Style)GetStaticResource("TimelineLabelDetailsDate")
			};
			Grid.SetRow(dateLabel, 1);
			Grid.SetColumn(dateLabel, 1);
			dateLabel.SetBinding(Label.TextProperty, new Binding("Created",
				converter: (IValueConverter)GetStaticResource("LocalizedLongDateConverter")));
			headerGrid.Children.Add(dateLabel);

			var postedOnLabel = new Label
			{
				Margin = new Thickness(2, 0, 0, 0),
				Style = (Style)GetStaticResource("TimelineLabelDetails"),
				Text = Translate("PostedOn")
			};
			Grid.SetRow(postedOnLabel, 1);
			Grid.SetColumn(postedOnLabel, 2);
			headerGrid.Children.Add(postedOnLabel);

			var timelineNameLabel = new Label
			{
				LineBreakMode = LineBreakMode.TailTruncation,
				Style = (Style)GetStaticResource("TimelineLabelDetailsSource")
			};
			Grid.SetRow(timelineNameLabel, 1);
			Grid.SetColumn(timelineNameLabel, 3);
			Grid.SetColumnSpan(timelineNameLabel, 2);
			timelineNameLabel.SetBinding(Label.TextProperty, "TimelineNameLabel");
			var timelineTap = new TapGestureRecognizer();
			timelineTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("TimelinePressedCommand", source: this));
			timelineTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, "PostDto");
			timelineNameLabel.GestureRecognizers.Add(timelineTap);
			headerGrid.Children.Add(timelineNameLabel);

			mainLayout.Children.Add(headerGrid);

			var questionView = new HyperlinkLabelView
			{
				Margin = new Thickness(16, 12),
				VerticalOptions = LayoutOptions.Start,
				TextStyle = (Style)GetStaticResource("TimelineLabelCaption")
			};
			questionView.SetBinding(HyperlinkLabelView.HyperlinkPressedCommandProperty, new Binding("HyperlinkPressedCommand", source: this));
			questionView.SetBinding(HyperlinkLabelView.LongPressCommandProperty, new Binding("TextLongPressCommand", source: this));
			questionView.SetBinding(HyperlinkLabelView.LongPressCommandParameterProperty, "Poll.Question");
			questionView.SetBinding(HyperlinkLabelView.TextProperty, "Poll.Question");
			mainLayout.Children.Add(questionView);

			var answersLayout = new StackLayout
			{
				Padding = new Thickness(0, 1),
				BackgroundColor = (Color)GetStaticResource("GreyColor"),
				Spacing = 1,
				VerticalOptions = LayoutOptions.Start
			};
			answersLayout.SetBinding(BindableLayout.ItemsSourceProperty, "Poll.Answers");
			BindableLayout.SetItemTemplate(answersLayout, PollAnswerTemplate);
			mainLayout.Children.Add(answersLayout);

			var voteButton = new Button
			{
				Margin = new Thickness(0, 0, 10, 0),
				Style = (Style)GetStaticResource("VoteButton"),
				Text = Translate("Vote")
			};
			voteButton.SetBinding(Button.CommandProperty, new Binding("PollVoteCommand", source: this));
			voteButton.SetBinding(Button.CommandParameterProperty, ".");
			voteButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsPollVoted",
				converter: (IValueConverter)GetStaticResource("InverseBoolConverter")));
			mainLayout.Children.Add(voteButton);

			var thanksLabel = new Label
			{
				Margin = new Thickness(0, 16),
				HorizontalOptions = LayoutOptions.Center,
				HorizontalTextAlignment = TextAlignment.Center,
				Style = (Style)GetStaticResource("TimelineLabelBody"),
				Text = Translate("ThanksForVoting"),
				VerticalOptions = LayoutOptions.Start
			};
			thanksLabel.SetBinding(VisualElement.IsVisibleProperty, "IsPollVoted");
			mainLayout.Children.Add(thanksLabel);

			Content = mainLayout;
		}

		/// <summary>
		/// Looks in this view's resources first, then application resources; returns null when
		/// neither has the key, so casts at call sites yield null styles rather than throwing.
		/// </summary>
		private object GetStaticResource(string key)
		{
			// The local dictionary holds the merged TimelineStyles, the converters, IconStyle and
			// VoteButton. VoteButton is added after Resources is assigned, and it is still found
			// because it goes into the same dictionary object.
			if (Resources != null && Resources.TryGetValue(key, out var value))
			{
				return value;
			}

			// The null check on Application.Current keeps the lookup from throwing when no
			// application is running.
			if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
			{
				return value;
			}

			return null;
		}

		/// <summary>
		/// Resolves a text key once, when the card is built. The labels and button keep that string
		/// afterward, because it is assigned as a plain value and not bound.
		/// </summary>
		private static string Translate(string text)
		{
			// ProvideValue is called with no service provider, and its result is cast to string.
			return (string)new Loop.App.Utilities.TranslateExtension { Text = text }.ProvideValue(null);
		}
	}
}
