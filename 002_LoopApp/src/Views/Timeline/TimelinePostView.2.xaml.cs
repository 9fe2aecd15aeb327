namespace Loop.App.Views.Timeline
{
    using Loop.Core.Social.Dto;
    using Loop.Framework.Commands;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TimelinePostView : ContentView
    {
        /// <summary>
        /// All commands except ShowImagesCommand and HyperlinkPressedCommand take the post as an
        /// IFeedPost.
        /// </summary>
        public IAsyncCommand<IFeedPost> HeaderTappedCommand { get; set; }

        public IAsyncCommand<IFeedPost> AvatarPressedCommand { get; set; }

        public IAsyncCommand<IFeedPost> TimelinePressedCommand { get; set; }

        public IAsyncCommand<IFeedPost> RightIconPressedCommand { get; set; }

        public IAsyncCommand<IFeedPost> ReadMoreCommand { get; set; }

        /// <summary>
        /// Unlike the other post commands, this one is given a FeedImageSelectInfo instead of the
        /// IFeedPost.
        /// </summary>
        public IAsyncCommand<FeedImageSelectInfo> ShowImagesCommand { get; set; }

        public IAsyncCommand<IFeedPost> LikeCommand { get; set; }

        public IAsyncCommand<IFeedPost> CommentCommand { get; set; }

        public IAsyncCommand<IFeedPost> ShowCommentsCommand { get; set; }

        public IAsyncCommand<IFeedPost> ShowLikesCommand { get; set; }
        
        /// <summary>
        /// This receives the link as a string, not the post.
        /// </summary>
        public IAsyncCommand<string> HyperlinkPressedCommand { get; set; }

        public TimelinePostView()
        {
            // Builds the visual tree from the XAML, which is compiled at build time. Named
            // elements stay null until this has run.
            InitializeComponent ();
        }

        /// <summary>
        /// Each command is a bindable property so the host screen can bind it from XAML. The static
        /// field's name has to be the property name plus "Property", and nameof keeps the two
        /// matching on rename. The default is null, so any command the host leaves unbound stays
        /// null. OneWay lets the host's value flow into the view without the view writing back.
        /// </summary>
        public static readonly BindableProperty HeaderTappedCommandProperty =
            BindableProperty.Create(
                propertyName: nameof(HeaderTappedCommand),
                returnType: typeof(IAsyncCommand<IFeedPost>),
                declaringType: typeof(TimelinePostView),
                defaultValue: default(IAsyncCommand<IFeedPost>),
                defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty AvatarPressedCommandProperty =
            BindableProperty.Create(
                propertyName: nameof(AvatarPressedCommand),
                returnType: typeof(IAsyncCommand<IFeedPost>),
                declaringType: typeof(TimelinePostView),
                defaultValue: default(IAsyncCommand<IFeedPost>),
                defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty TimelinePressedCommandProperty =
            BindableProperty.Create(
                propertyName: nameof(TimelinePressedCommand),
                returnType: typeof(IAsyncCommand<IFeedPost>),
                declaringType: typeof(TimelinePostView),
                defaultValue: default(IAsyncCommand<IFeedPost>),
                defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty RightIconPressedCommandProperty =
            BindableProperty.Create(
                propertyName: nameof(RightIconPressedCommand),
                returnType: typeof(IAsyncCommand<IFeedPost>),
                declaringType: typeof(TimelinePostView),
                defaultValue: default(IAsyncCommand<IFeedPost>),
                defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty ReadMoreCommandProperty =
            BindableProperty.Create(
                propertyName: nameof(ReadMoreCommand),
                returnType: typeof(IAsyncCommand<IFeedPost>),
                declaringType: typeof(TimelinePostView),
                defaultValue: default(IAsyncCommand<IFeedPost>),
                defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// The return type and default use the FeedImageSelectInfo command type to match
        /// ShowImagesCommand, so change all three together.
        /// </summary>
        public static readonly BindableProperty ShowImagesCommandProperty =
            BindableProperty.Create(
                propertyName: nameof(ShowImagesCommand),
                returnType: typeof(IAsyncCommand<FeedImageSelectInfo>),
                declaringType: typeof(TimelinePostView),
                defaultValue: default(IAsyncCommand<FeedImageSelectInfo>),
                defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty LikeCommandProperty =
            BindableProperty.Create(
                propertyName: nameof(LikeCommand),
                returnType: typeof(IAsyncCommand<IFeedPost>),
                declaringType: typeof(TimelinePostView),
                defaultValue: default(IAsyncCommand<IFeedPost>),
                defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty CommentCommandProperty =
            BindableProperty.Create(
                propertyName: nameof(CommentCommand),
                returnType: typeof(IAsyncCommand<IFeedPost>),
                declaringType: typeof(TimelinePostView),
                defaultValue: default(IAsyncCommand<IFeedPost>),
                defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty ShowCommentsCommandProperty =
            BindableProperty.Create(
                propertyName: nameof(ShowCommentsCommand),
                returnType: typeof(IAsyncCommand<IFeedPost>),
                declaringType: typeof(TimelinePostView),
                defaultValue: default(IAsyncCommand<IFeedPost>),
                defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty ShowLikesCommandProperty =
            BindableProperty.Create(
                propertyName: nameof(ShowLikesCommand),
                returnType: typeof(IAsyncCommand<IFeedPost>),
                declaringType: typeof(TimelinePostView),
                defaultValue: default(IAsyncCommand<IFeedPost>),
                defaultBindingMode: BindingMode.OneWay);
        
        /// <summary>
        /// This is typed for a string parameter to match HyperlinkPressedCommand; the two must
        /// change together.
        /// </summary>
        public static readonly BindableProperty HyperlinkPressedCommandProperty =
            BindableProperty.Create(
                propertyName: nameof(HyperlinkPressedCommand),
                returnType: typeof(IAsyncCommand<string>),
                declaringType: typeof(TimelinePostView),
                defaultValue: default(IAsyncCommand<string>),
                defaultBindingMode: BindingMode.OneWay);
    }
}
