/*
 * Builds a tappable form row: a styled caption, then a line holding the value, a drop-down mark or
 * an icon, then a separator line. The bindable properties push each change into the inner views
 * through UpdateText and UpdateIcon. The tap recognizer sits on the whole view and runs whatever
 * command is bound to ClickCommand. Text falls back to Placeholder while empty, and the icon and
 * mark take turns in the same spot.
 */
using System.Windows.Input;
using Loop.App.Styling;
using Loop.App.Views.Common;
using Xamarin.Forms;

// Written for the call out, availability and timesheet forms, which name it in this namespace.
namespace Loop.App.Views.Leave
{
    /// <summary>
    /// A form section the user taps to choose a value: its caption, the value chosen (or the
    /// placeholder while there is none) with a drop-down mark, and a line under it. A tap runs
    /// ClickCommand.
    /// </summary>
    public class ClickableSectionView : ContentView
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(ClickableSectionView), null,
            propertyChanged: (b, o, n) => ((ClickableSectionView)b)._title.Text = (string)n);

        /// <summary>
        /// Text and Placeholder both run UpdateText, so the value shown is right whichever of them
        /// is set first.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(ClickableSectionView), null,
            propertyChanged: (b, o, n) => ((ClickableSectionView)b).UpdateText());

        public static readonly BindableProperty PlaceholderProperty = BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(ClickableSectionView), null,
            propertyChanged: (b, o, n) => ((ClickableSectionView)b).UpdateText());

        /// <summary>
        /// Icon and HasIcon both run UpdateIcon, since together they decide whether the image or
        /// the mark shows.
        /// </summary>
        public static readonly BindableProperty IconProperty = BindableProperty.Create(nameof(Icon), typeof(ImageSource), typeof(ClickableSectionView), null,
            propertyChanged: (b, o, n) => ((ClickableSectionView)b).UpdateIcon());

        public static readonly BindableProperty HasIconProperty = BindableProperty.Create(nameof(HasIcon), typeof(bool), typeof(ClickableSectionView), false,
            propertyChanged: (b, o, n) => ((ClickableSectionView)b).UpdateIcon());

        /// <summary>
        /// The bound command is handed to the tap recognizer; a null command leaves taps doing
        /// nothing.
        /// </summary>
        public static readonly BindableProperty ClickCommandProperty = BindableProperty.Create(nameof(ClickCommand), typeof(ICommand), typeof(ClickableSectionView), null,
            propertyChanged: (b, o, n) => ((ClickableSectionView)b)._tap.Command = (ICommand)n);

        private readonly Label _title = new Label();
        private readonly Label _text = new Label { FontSize = 16, HorizontalOptions = LayoutOptions.FillAndExpand, VerticalTextAlignment = TextAlignment.Center };
        /// <summary>
        /// Hidden until UpdateIcon finds HasIcon set and no Icon to show.
        /// </summary>
        private readonly Label _mark = new Label { Text = IconFont.CollapseMark, IsVisible = false, VerticalTextAlignment = TextAlignment.Center };
        /// <summary>
        /// A fixed 16 by 16 size keeps rows of the form aligned whether or not an image is loaded.
        /// </summary>
        private readonly Image _icon = new Image { IsVisible = false, WidthRequest = 16, HeightRequest = 16 };
        private readonly TapGestureRecognizer _tap = new TapGestureRecognizer();

        public ClickableSectionView()
        {
            _title.SetDynamicResource(StyleProperty, "FormTitleLabelStyle");
            _mark.SetDynamicResource(Label.FontFamilyProperty, "AllocateIconsRegular");
            Content = new StackLayout
            {
                Spacing = 5,
                Children =
                {
                    _title,
                    new StackLayout { Orientation = StackOrientation.Horizontal, Children = { _text, _mark, _icon } },
                    new ListSeparatorLineView()
                }
            };
            // Attached to the view itself, so a tap anywhere on the caption, value or line runs
            // the command.
            GestureRecognizers.Add(_tap);
        }

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public string Placeholder
        {
            get => (string)GetValue(PlaceholderProperty);
            set => SetValue(PlaceholderProperty, value);
        }

        public ImageSource Icon
        {
            get => (ImageSource)GetValue(IconProperty);
            set => SetValue(IconProperty, value);
        }

        public bool HasIcon
        {
            get => (bool)GetValue(HasIconProperty);
            set => SetValue(HasIconProperty, value);
        }

        public ICommand ClickCommand
        {
            get => (ICommand)GetValue(ClickCommandProperty);
            set => SetValue(ClickCommandProperty, value);
        }

        private void UpdateText()
        {
            // For example, Text "" and Placeholder "Select" shows "Select"; once Text is "Monday",
            // "Monday" shows.
            _text.Text = string.IsNullOrEmpty(Text) ? Placeholder : Text;
        }

        private void UpdateIcon()
        {
            _icon.Source = Icon;
            _icon.IsVisible = Icon != null;
            // An icon always wins over the mark. HasIcon true with no Icon shows the mark, and
            // HasIcon false with no Icon shows neither.
            _mark.IsVisible = HasIcon && Icon == null;
        }
    }
}
