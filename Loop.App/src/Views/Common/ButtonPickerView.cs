/*
 * Shows a tappable choice: a flat Button holding the chosen text, followed by a drop-down glyph,
 * both in a horizontal StackLayout that is the view's content. Each bindable property pushes its
 * new value straight into one child view from its propertyChanged callback, so the children hold
 * the visible state and the getters only report stored values. TitleSpan1 and TitleSpan2 both go
 * through UpdateText, which joins them into the Button's single text.
 */
using System.Windows.Input;
using Loop.App.Styling;
using Xamarin.Forms;

namespace Loop.App.Views.Common
{
    /// <summary>
    /// A button showing the current choice (TitleSpan1 and TitleSpan2) with a drop-down mark;
    /// pressing it runs Command, which opens the picker.
    /// </summary>
    public class ButtonPickerView : ContentView
    {
        /// <summary>
        /// The callback runs only when the stored value changes, so the null default is never
        /// copied. The Button's command is replaced, not combined, and
        /// ButtonPickerWithParameterView writes the same Button.Command.
        /// </summary>
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(ButtonPickerView), null,
            propertyChanged: (b, o, n) => ((ButtonPickerView)b).Button.Command = (ICommand)n);

        /// <summary>
        /// A change to either span rebuilds the whole text from both current values.
        /// </summary>
        public static readonly BindableProperty TitleSpan1Property = BindableProperty.Create(nameof(TitleSpan1), typeof(string), typeof(ButtonPickerView), null,
            propertyChanged: (b, o, n) => ((ButtonPickerView)b).UpdateText());

        public static readonly BindableProperty TitleSpan2Property = BindableProperty.Create(nameof(TitleSpan2), typeof(string), typeof(ButtonPickerView), null,
            propertyChanged: (b, o, n) => ((ButtonPickerView)b).UpdateText());

        /// <summary>
        /// Colors the whole row behind the Button and glyph; the Button itself stays transparent.
        /// </summary>
        public static readonly BindableProperty ButtonBackgroundColorProperty = BindableProperty.Create(nameof(ButtonBackgroundColor), typeof(Color), typeof(ButtonPickerView), Color.Transparent,
            propertyChanged: (b, o, n) => ((ButtonPickerView)b)._layout.BackgroundColor = (Color)n);

        /// <summary>
        /// The Black default is not pushed into the Button, because propertyChanged fires only on a
        /// change, so the Button keeps its own text color until a value is set; the icon color and
        /// size below behave the same way.
        /// </summary>
        public static readonly BindableProperty ButtonTextColorProperty = BindableProperty.Create(nameof(ButtonTextColor), typeof(Color), typeof(ButtonPickerView), Color.Black,
            propertyChanged: (b, o, n) => ((ButtonPickerView)b).Button.TextColor = (Color)n);

        public static readonly BindableProperty IconTextColorProperty = BindableProperty.Create(nameof(IconTextColor), typeof(Color), typeof(ButtonPickerView), Color.Black,
            propertyChanged: (b, o, n) => ((ButtonPickerView)b)._icon.TextColor = (Color)n);

        public static readonly BindableProperty IconSizeProperty = BindableProperty.Create(nameof(IconSize), typeof(double), typeof(ButtonPickerView), 24d,
            propertyChanged: (b, o, n) => ((ButtonPickerView)b)._icon.FontSize = (double)n);

        /// <summary>
        /// The constructor gives the Button a font size of 14, so it already matches this default.
        /// </summary>
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(ButtonPickerView), 14d,
            propertyChanged: (b, o, n) => ((ButtonPickerView)b).Button.FontSize = (double)n);

        private readonly StackLayout _layout;
        /// <summary>
        /// InputTransparent keeps the glyph from taking touches itself.
        /// </summary>
        private readonly Label _icon = new Label { Text = IconFont.CollapseMark, VerticalTextAlignment = TextAlignment.Center, InputTransparent = true };

        public ButtonPickerView()
        {
            Button = new Button { BackgroundColor = Color.Transparent, Padding = 0, FontSize = 14 };
            _icon.SetDynamicResource(Label.FontFamilyProperty, "AllocateIconsRegular");
            // The side padding of 10 sits outside both children, so the background color reaches
            // past the text and glyph.
            _layout = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 0, Padding = new Thickness(10, 0), Children = { Button, _icon } };
            Content = _layout;
        }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public string TitleSpan1
        {
            get => (string)GetValue(TitleSpan1Property);
            set => SetValue(TitleSpan1Property, value);
        }

        public string TitleSpan2
        {
            get => (string)GetValue(TitleSpan2Property);
            set => SetValue(TitleSpan2Property, value);
        }

        public Color ButtonBackgroundColor
        {
            get => (Color)GetValue(ButtonBackgroundColorProperty);
            set => SetValue(ButtonBackgroundColorProperty, value);
        }

        public Color ButtonTextColor
        {
            get => (Color)GetValue(ButtonTextColorProperty);
            set => SetValue(ButtonTextColorProperty, value);
        }

        public Color IconTextColor
        {
            get => (Color)GetValue(IconTextColorProperty);
            set => SetValue(IconTextColorProperty, value);
        }

        public double IconSize
        {
            get => (double)GetValue(IconSizeProperty);
            set => SetValue(IconSizeProperty, value);
        }

        public double FontSize
        {
            get => (double)GetValue(FontSizeProperty);
            set => SetValue(FontSizeProperty, value);
        }

        /// <summary>
        /// Protected so a subclass can rebind the Button's command and parameter.
        /// </summary>
        protected Button Button { get; }

        /// <summary>
        /// With TitleSpan1 "Week" and TitleSpan2 "12" the text is "Week 12". A null or empty
        /// TitleSpan2 leaves just "Week", with no trailing space. A null TitleSpan1 with a set
        /// TitleSpan2 gives a leading space, as in " 12".
        /// </summary>
        private void UpdateText() => Button.Text = string.IsNullOrEmpty(TitleSpan2) ? TitleSpan1 : $"{TitleSpan1} {TitleSpan2}";
    }
}
