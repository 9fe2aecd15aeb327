/*
 * Renders one timeline post and exposes each user action on it as a one-way bindable async
 * command, all null until the hosting page binds them. The constructor gives ImagesLayout an item
 * template built in code. Each templated image gets its source from the bound item through a
 * converter looked up in resources. Tapping an image raises ShowImagesCommand with the post id and
 * the image's index in the layout. When the binding context becomes a TimelinePostModel without a
 * link preview, a preview request is started in the background and not awaited.
 */
using System.Runtime.CompilerServices;
using Loop.App.ViewModels.Newsfeed;
using Loop.Core.Application.Utilities;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Timeline;
using Loop.Core.Social.Timeline.Models;
using Loop.Framework.Commands;
using FFImageLoading.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Timeline
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TimelinePostView : ContentView
    {
        /// <summary>
        /// InitializeComponent must run before the template is set, because it is what assigns the
        /// XAML-named ImagesLayout field; reversing the two calls would pass null to
        /// SetItemTemplate.
        /// </summary>
        public TimelinePostView()
        {
            InitializeComponent();
            // The template's closures capture this view, so every image it creates reads this
            // view's BindingContext and ImagesLayout rather than anything of its own.
            BindableLayout.SetItemTemplate(ImagesLayout, CreateMediaImageTemplate());
        }

        /// <summary>
        /// Runs on every context change, including reuse of the view for another post, so each new
        /// post without a preview starts its own request.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Other context types are skipped, and so are posts that already have a preview, which
            // keeps an already loaded preview from being requested again.
            if (BindingContext is TimelinePostModel timelinePostModel && timelinePostModel.LinkPreview == null)
            {
                // Not awaited, so the handler returns at once and the preview shows up only when
                // the view model fills it in later.
                BaseTimelineViewModel.SetLinkPreviewForPost(timelinePostModel).SafeFireAndForget();
            }
        }

        /// <summary>
        /// The property wrappers below only read and write the bindable property store; an unbound
        /// command reads back as null because every property defaults to null.
        /// </summary>
        public IAsyncCommand<IFeedPost> HeaderTappedCommand
        {
            get => (IAsyncCommand<IFeedPost>)GetValue(HeaderTappedCommandProperty);
            set => SetValue(HeaderTappedCommandProperty, value);
        }

        public IAsyncCommand<IFeedPost> AvatarPressedCommand
        {
            get => (IAsyncCommand<IFeedPost>)GetValue(AvatarPressedCommandProperty);
            set => SetValue(AvatarPressedCommandProperty, value);
        }

        public IAsyncCommand<IFeedPost> TimelinePressedCommand
        {
            get => (IAsyncCommand<IFeedPost>)GetValue(TimelinePressedCommandProperty);
            set => SetValue(TimelinePressedCommandProperty, value);
        }

        public IAsyncCommand<IFeedPost> RightIconPressedCommand
        {
            get => (IAsyncCommand<IFeedPost>)GetValue(RightIconPressedCommandProperty);
            set => SetValue(RightIconPressedCommandProperty, value);
        }

        public IAsyncCommand<IFeedPost> ReadMoreCommand
        {
            get => (IAsyncCommand<IFeedPost>)GetValue(ReadMoreCommandProperty);
            set => SetValue(ReadMoreCommandProperty, value);
        }

        /// <summary>
        /// Unlike the other commands, its parameter is a FeedImageSelectInfo, which the image
        /// template's tap gesture builds.
        /// </summary>
        public IAsyncCommand<FeedImageSelectInfo> ShowImagesCommand
        {
            get => (IAsyncCommand<FeedImageSelectInfo>)GetValue(ShowImagesCommandProperty);
            set => SetValue(ShowImagesCommandProperty, value);
        }

        public IAsyncCommand<IFeedPost> LikeCommand
        {
            get => (IAsyncCommand<IFeedPost>)GetValue(LikeCommandProperty);
            set => SetValue(LikeCommandProperty, value);
        }

        public IAsyncCommand<IFeedPost> CommentCommand
        {
            get => (IAsyncCommand<IFeedPost>)GetValue(CommentCommandProperty);
            set => SetValue(CommentCommandProperty, value);
        }

        public IAsyncCommand<IFeedPost> ShowCommentsCommand
        {
            get => (IAsyncCommand<IFeedPost>)GetValue(ShowCommentsCommandProperty);
            set => SetValue(ShowCommentsCommandProperty, value);
        }

        public IAsyncCommand<IFeedPost> ShowLikesCommand
        {
            get => (IAsyncCommand<IFeedPost>)GetValue(ShowLikesCommandProperty);
            set => SetValue(ShowLikesCommandProperty, value);
        }

        /// <summary>
        /// Takes a string parameter rather than the post.
        /// </summary>
        public IAsyncCommand<string> HyperlinkPressedCommand
        {
            get => (IAsyncCommand<string>)GetValue(HyperlinkPressedCommandProperty);
            set => SetValue(HyperlinkPressedCommandProperty, value);
        }

        /// <summary>
        /// Every bindable property here defaults to null and binds one way, so values flow from the
        /// page into the view and are never written back.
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
        /// Backs the command that the per-image tap gesture binds to by name.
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
        
        public static readonly BindableProperty HyperlinkPressedCommandProperty =
            BindableProperty.Create(
                propertyName: nameof(HyperlinkPressedCommand),
                returnType: typeof(IAsyncCommand<string>),
                declaringType: typeof(TimelinePostView),
                defaultValue: default(IAsyncCommand<string>),
                defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// The factory runs once for each item ImagesLayout lays out, so every image gets its own
        /// gesture, binding and PropertyChanged handler.
        /// </summary>
        private DataTemplate CreateMediaImageTemplate()
        {
            return new DataTemplate(() =>
            {
                var image = new CachedImage
                {
                    Aspect = Aspect.AspectFit,
                    HeightRequest = 210d
                };

                // Path "." binds the whole item through the converter. The converter is looked up
                // each time an image is created, so the result depends on where this view sits in
                // the tree at that moment; a missing key gives a null converter and the raw item
                // as the source.
                var sourceBinding = new Binding(".", BindingMode.OneWay, (IValueConverter)FindStaticResource("MediaAssetToImageSourceConverter"));
                image.SetBinding(CachedImage.SourceProperty, sourceBinding);

                var tapGesture = new TapGestureRecognizer();
                // Bound rather than assigned, so a command the page sets or replaces after an
                // image exists still reaches that image's tap.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ShowImagesCommand", source: TimelinePostViewControl));
                // Each image passes its own position among the post's images: its place in the
                // layout, once it is added there.
                image.PropertyChanged += (sender, args) =>
                {
                    // Parent changes when the layout adds the image, so the index is read then;
                    // for example, the third image added gets IndexOf 2. The post id comes from
                    // the context at that same moment, and if the context is not a
                    // TimelinePostModel then, the parameter stays unset.
                    if (args.PropertyName == nameof(Parent) && BindingContext is TimelinePostModel post)
                    {
                        tapGesture.CommandParameter = new FeedImageSelectInfo { PostId = post.PostId, Position = ImagesLayout.Children.IndexOf(image) };
                    }
                };
                image.GestureRecognizers.Add(tapGesture);

                return image;
            });
        }

        /// <summary>
        /// Walks from this view up the Parent chain and returns the first match in any
        /// VisualElement's resources, so the nearest dictionary wins. For example, a key defined in
        /// both the page and the application resolves to the page's value.
        /// </summary>
        private object FindStaticResource(string key)
        {
            for (Element element = this; element != null; element = element.Parent)
            {
                if (element is VisualElement visual && visual.Resources != null && visual.Resources.TryGetValue(key, out var value))
                {
                    return value;
                }
            }

            // Application resources are checked only after the whole chain misses; while the view
            // is unattached, that means after its own resources alone.
            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out var appValue))
            {
                return appValue;
            }

            // Callers get null when no dictionary holds the key.
            return null;
        }
    }
}
