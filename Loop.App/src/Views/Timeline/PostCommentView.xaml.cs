using Loop.App.Models.Timeline;
using Loop.Core.Social.Dto;
using Loop.Framework.Commands;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Timeline
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PostCommentView : ContentView
    {
        public static readonly BindableProperty ShowProfileCommandProperty = CommandProperty(nameof(ShowProfileCommand));
        public static readonly BindableProperty OptionsCommandProperty = CommandProperty(nameof(OptionsCommand));
        public static readonly BindableProperty LikeCommandProperty = CommandProperty(nameof(LikeCommand));
        public static readonly BindableProperty ShowCommentLikesCommandProperty = CommandProperty(nameof(ShowCommentLikesCommand));
        public static readonly BindableProperty CommentImageSelectedCommandProperty = CommandProperty(nameof(CommentImageSelectedCommand));
        public static readonly BindableProperty HyperlinkPressedCommandProperty = CommandProperty(nameof(HyperlinkPressedCommand));

        /// <summary>
        /// The host screen supplies each command below, usually through binding.
        /// </summary>
        public PostCommentView()
        {
            // Loads the XAML compiled at build time; named elements stay null until this runs.
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the show profile command.
        /// </summary>
        /// <value>
        /// The show profile command.
        /// </value>
        public IAsyncCommand<TimelineCommentModel> ShowProfileCommand
        {
            // A stored value of another type throws InvalidCastException when read here, not when
            // it is set.
            get { return (IAsyncCommand<TimelineCommentModel>)GetValue(ShowProfileCommandProperty); }
            // XAML bindings call SetValue directly and skip this setter, so logic added here would
            // not run for bound values; the same holds for every setter below.
            set { SetValue(ShowProfileCommandProperty, value); }
        }

        /// <summary>
        /// Gets or sets the options command.
        /// </summary>
        /// <value>
        /// The options command.
        /// </value>
        public IAsyncCommand<TimelineCommentModel> OptionsCommand
        {
            get { return (IAsyncCommand<TimelineCommentModel>)GetValue(OptionsCommandProperty); }
            set { SetValue(OptionsCommandProperty, value); }
        }

        /// <summary>
        /// Gets or sets the like command.
        /// </summary>
        /// <value>
        /// The like command.
        /// </value>
        public IAsyncCommand<TimelineCommentModel> LikeCommand
        {
            get { return (IAsyncCommand<TimelineCommentModel>)GetValue(LikeCommandProperty); }
            set { SetValue(LikeCommandProperty, value); }
        }

        /// <summary>
        /// Gets or sets the show comment likes command.
        /// </summary>
        /// <value>
        /// The show comment likes command.
        /// </value>
        public IAsyncCommand<TimelineCommentModel> ShowCommentLikesCommand
        {
            get { return (IAsyncCommand<TimelineCommentModel>)GetValue(ShowCommentLikesCommandProperty); }
            set { SetValue(ShowCommentLikesCommandProperty, value); }
        }

        /// <summary>
        /// Gets or sets the comment image selected command.
        /// </summary>
        /// <value>
        /// The comment image selected command.
        /// </value>
        public IAsyncCommand<FeedImageSelectInfo> CommentImageSelectedCommand
        {
            // Unlike the other commands, this one takes a FeedImageSelectInfo rather than the
            // comment model.
            get { return (IAsyncCommand<FeedImageSelectInfo>)GetValue(CommentImageSelectedCommandProperty); }
            set { SetValue(CommentImageSelectedCommandProperty, value); }
        }

        /// <summary>
        /// Gets or sets the hyperlink pressed command.
        /// </summary>
        /// <value>
        /// The hyperlink pressed command.
        /// </value>
        public IAsyncCommand<string> HyperlinkPressedCommand
        {
            // Receives the pressed link as a string.
            get { return (IAsyncCommand<string>)GetValue(HyperlinkPressedCommandProperty); }
            set { SetValue(HyperlinkPressedCommandProperty, value); }
        }

        private static BindableProperty CommandProperty(string name) =>
            BindableProperty.Create(name, typeof(System.Windows.Input.ICommand), typeof(PostCommentView));
    }
}
