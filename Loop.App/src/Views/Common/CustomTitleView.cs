/*
 * Lays out a title bar on a grid of two rows and three columns. Row 0 holds a leading view in a
 * left column 60 wide, the title label or a custom view in the star middle column, and a trailing
 * view in a right column 60 wide; row 1 holds an underline spanning all three columns. The view
 * properties go through Place, which swaps the old child for the new one in its cell. Setting
 * Content also hides the title label, and clearing it shows the label again. Row 0 is 50 high
 * unless IsDynamicSize switches it to Auto.
 */
using Xamarin.Forms;

namespace Loop.App.Views.Common
{
    /// <summary>
    /// A page's title bar: a leading view (usually back), the title or custom content in the
    /// middle, a trailing view, and an optional line beneath.
    /// </summary>
    public class CustomTitleView : Grid
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(CustomTitleView), null,
            propertyChanged: (b, o, n) => ((CustomTitleView)b)._titleLabel.Text = (string)n);

        /// <summary>
        /// The callback also gets the old view, so Place can take it out of the grid before the new
        /// one goes in.
        /// </summary>
        public static readonly BindableProperty LeadingViewProperty = BindableProperty.Create(nameof(LeadingView), typeof(View), typeof(CustomTitleView), null,
            propertyChanged: (b, o, n) => ((CustomTitleView)b).Place((View)o, (View)n, 0));

        public static readonly BindableProperty TrailingViewProperty = BindableProperty.Create(nameof(TrailingView), typeof(View), typeof(CustomTitleView), null,
            propertyChanged: (b, o, n) => ((CustomTitleView)b).Place((View)o, (View)n, 2));

        public static readonly BindableProperty ContentProperty = BindableProperty.Create(nameof(Content), typeof(View), typeof(CustomTitleView), null,
            propertyChanged: (b, o, n) => ((CustomTitleView)b).OnContentChanged((View)o, (View)n));

        public static readonly BindableProperty HasUnderlineProperty = BindableProperty.Create(nameof(HasUnderline), typeof(bool), typeof(CustomTitleView), false,
            propertyChanged: (b, o, n) => ((CustomTitleView)b)._underline.IsVisible = (bool)n);

        /// <summary>
        /// Edits the first row definition in place. The constructor adds that row before any
        /// property can be set, so index 0 exists here.
        /// </summary>
        public static readonly BindableProperty IsDynamicSizeProperty = BindableProperty.Create(nameof(IsDynamicSize), typeof(bool), typeof(CustomTitleView), false,
            propertyChanged: (b, o, n) => ((CustomTitleView)b).RowDefinitions[0].Height = (bool)n ? GridLength.Auto : new GridLength(50));

        private readonly Label _titleLabel = new Label();
        /// <summary>
        /// Hidden at first to match the false default of HasUnderline, which reaches the callback
        /// only when it changes.
        /// </summary>
        private readonly BoxView _underline = new BoxView { HeightRequest = 1, IsVisible = false };

        public CustomTitleView()
        {
            RowSpacing = 0;
            ColumnSpacing = 0;
            BackgroundColor = Color.White;
            RowDefinitions.Add(new RowDefinition { Height = new GridLength(50) });
            // Row 1 is Auto, so while the underline is hidden it takes no height and the bar keeps
            // the height of row 0.
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60) });
            ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60) });

            // The style and the line color are dynamic resources, so they follow the app's
            // resource dictionaries if those are replaced later.
            _titleLabel.SetDynamicResource(StyleProperty, "CustomTitleViewTitleStyle");
            _underline.SetDynamicResource(BoxView.ColorProperty, "LineLightGrey");

            // The label stays in the grid permanently; Content only toggles its visibility.
            Children.Add(_titleLabel, 1, 0);
            Children.Add(_underline, 0, 1);
            SetColumnSpan(_underline, 3);
        }

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public View LeadingView
        {
            get => (View)GetValue(LeadingViewProperty);
            set => SetValue(LeadingViewProperty, value);
        }

        public View TrailingView
        {
            get => (View)GetValue(TrailingViewProperty);
            set => SetValue(TrailingViewProperty, value);
        }

        /// <summary>
        /// Shown in place of the title.
        /// </summary>
        public View Content
        {
            get => (View)GetValue(ContentProperty);
            set => SetValue(ContentProperty, value);
        }

        public bool HasUnderline
        {
            get => (bool)GetValue(HasUnderlineProperty);
            set => SetValue(HasUnderlineProperty, value);
        }

        /// <summary>
        /// Lets the bar grow with its content instead of keeping the standard height.
        /// </summary>
        public bool IsDynamicSize
        {
            get => (bool)GetValue(IsDynamicSizeProperty);
            set => SetValue(IsDynamicSizeProperty, value);
        }

        /// <summary>
        /// Null is allowed on either side: a null old view means the new one is added without
        /// removing anything, and a null new view just clears the cell. Views always go into row 0.
        /// </summary>
        private void Place(View oldView, View newView, int column)
        {
            if (oldView != null)
            {
                Children.Remove(oldView);
            }

            if (newView != null)
            {
                Children.Add(newView, column, 0);
            }
        }

        private void OnContentChanged(View oldView, View newView)
        {
            Place(oldView, newView, 1);
            // The label is visible only while there is no custom content. For example, setting
            // Content to a search field hides the title, and setting Content back to null shows it
            // again.
            _titleLabel.IsVisible = newView == null;
        }
    }
}
