/*
 * Shows text in a single Label and makes the whole view tappable. A tap looks for the first
 * link-like run in the current Text and, if there is one, hands it as a string to
 * HyperlinkPressedCommand. Text and TextStyle are pushed into the label when they change; the
 * long-press and message properties are only stored here.
 */
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Input;
using Xamarin.Forms;

namespace Loop.App.Views.Common
{
    /// <summary>
    /// Text that may hold web links: tapping it runs HyperlinkPressedCommand with the first link.
    /// </summary>
    public class HyperlinkLabelView : ContentView
    {
        private static readonly Regex LinkPattern = new Regex(@"(https?://|www\.)\S+", RegexOptions.IgnoreCase);

        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(HyperlinkLabelView), null,
            propertyChanged: (b, o, n) => ((HyperlinkLabelView)b)._label.Text = (string)n);

        public static readonly BindableProperty TextStyleProperty = BindableProperty.Create(nameof(TextStyle), typeof(Style), typeof(HyperlinkLabelView), null,
            propertyChanged: (b, o, n) => ((HyperlinkLabelView)b)._label.Style = (Style)n);

        /// <summary>
        /// There is no callback: the command is read at tap time, so it can be set or replaced at
        /// any point.
        /// </summary>
        public static readonly BindableProperty HyperlinkPressedCommandProperty = BindableProperty.Create(nameof(HyperlinkPressedCommand), typeof(ICommand), typeof(HyperlinkLabelView));

        public static readonly BindableProperty LongPressCommandProperty = BindableProperty.Create(nameof(LongPressCommand), typeof(ICommand), typeof(HyperlinkLabelView));

        public static readonly BindableProperty LongPressCommandParameterProperty = BindableProperty.Create(nameof(LongPressCommandParameter), typeof(object), typeof(HyperlinkLabelView));

        public static readonly BindableProperty MessageHyperlinkProperty = BindableProperty.Create(nameof(MessageHyperlink), typeof(bool), typeof(HyperlinkLabelView), false);

        private readonly Label _label = new Label();

        public HyperlinkLabelView()
        {
            Content = _label;
            var tap = new TapGestureRecognizer();
            // The tap belongs to the whole view, not to the link's characters, so a tap anywhere
            // on the text opens the first link.
            tap.Tapped += (sender, args) =>
            {
                // Null Text is treated as empty. With no match, link stays null and the tap does
                // nothing; when there are several links, only the first is used.
                var link = LinkPattern.Matches(Text ?? string.Empty).Cast<Match>().Select(x => x.Value).FirstOrDefault();
                // The == true comparison covers both a null command and a CanExecute that returns
                // false.
                if (link != null && HyperlinkPressedCommand?.CanExecute(link) == true)
                {
                    HyperlinkPressedCommand.Execute(link);
                }
            };
            GestureRecognizers.Add(tap);
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public Style TextStyle
        {
            get => (Style)GetValue(TextStyleProperty);
            set => SetValue(TextStyleProperty, value);
        }

        public ICommand HyperlinkPressedCommand
        {
            get => (ICommand)GetValue(HyperlinkPressedCommandProperty);
            set => SetValue(HyperlinkPressedCommandProperty, value);
        }

        public ICommand LongPressCommand
        {
            get => (ICommand)GetValue(LongPressCommandProperty);
            set => SetValue(LongPressCommandProperty, value);
        }

        public object LongPressCommandParameter
        {
            get => GetValue(LongPressCommandParameterProperty);
            set => SetValue(LongPressCommandParameterProperty, value);
        }

        /// <summary>
        /// Set on the links of a chat message.
        /// </summary>
        public bool MessageHyperlink
        {
            get => (bool)GetValue(MessageHyperlinkProperty);
            set => SetValue(MessageHyperlinkProperty, value);
        }
    }
}
