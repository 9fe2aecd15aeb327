/*
 * Stacks a small title label above a text Entry and keeps the Entry's text and the Text property
 * in step in both directions. Typing updates Text through the TextChanged handler, and setting
 * Text from code or a binding writes back into the Entry. The loop stops because a bindable
 * property raises no change for an equal value.
 */
using Xamarin.Forms;

namespace Loop.App.Views
{
    /// <summary>
    /// A text entry with its title above it.
    /// </summary>
    public class FloatingEntryView : StackLayout
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(FloatingEntryView), null,
            propertyChanged: (b, o, n) => ((FloatingEntryView)b)._title.Text = (string)n);

        /// <summary>
        /// TwoWay by default, so a plain binding carries typed text back to its source without
        /// naming a mode.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(FloatingEntryView), null, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((FloatingEntryView)b)._entry.Text = (string)n);

        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(FloatingEntryView), Color.Default,
            propertyChanged: (b, o, n) => ((FloatingEntryView)b)._entry.TextColor = (Color)n);

        public static readonly BindableProperty TitleColorProperty = BindableProperty.Create(nameof(TitleColor), typeof(Color), typeof(FloatingEntryView), Color.Default,
            propertyChanged: (b, o, n) => ((FloatingEntryView)b)._title.TextColor = (Color)n);

        /// <summary>
        /// When true, the Entry masks the characters typed into it.
        /// </summary>
        public static readonly BindableProperty IsPasswordProperty = BindableProperty.Create(nameof(IsPassword), typeof(bool), typeof(FloatingEntryView), false,
            propertyChanged: (b, o, n) => ((FloatingEntryView)b)._entry.IsPassword = (bool)n);

        private readonly Label _title = new Label { FontSize = 12 };
        private readonly Entry _entry = new Entry();

        public FloatingEntryView()
        {
            Spacing = 2;
            // Typing "ab" sets Text to "ab", and its callback writes "ab" into the Entry. That
            // value is already there, so no further change follows.
            _entry.TextChanged += (sender, args) => Text = args.NewTextValue;
            Children.Add(_title);
            Children.Add(_entry);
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

        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        public Color TitleColor
        {
            get => (Color)GetValue(TitleColorProperty);
            set => SetValue(TitleColorProperty, value);
        }

        public bool IsPassword
        {
            get => (bool)GetValue(IsPasswordProperty);
            set => SetValue(IsPasswordProperty, value);
        }
    }
}
