/*
 * Stacks a caption label above a value label, 5 apart, and copies Title and Text into them as they
 * change.
 */
using Xamarin.Forms;

namespace Loop.App.Views.Common
{
    /// <summary>
    /// A form section: its caption above the value chosen, which the user taps to change.
    /// </summary>
    public class TitleSectionView : StackLayout
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(TitleSectionView), null,
            propertyChanged: (b, o, n) => ((TitleSectionView)b)._title.Text = (string)n);

        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(TitleSectionView), null,
            propertyChanged: (b, o, n) => ((TitleSectionView)b)._text.Text = (string)n);

        private readonly Label _title = new Label();
        private readonly Label _text = new Label();

        public TitleSectionView()
        {
            Spacing = 5;
            // Only the caption gets a style here, as a dynamic resource so it follows the app's
            // dictionaries; the value label keeps the default look.
            _title.SetDynamicResource(StyleProperty, "FormTitleLabelStyle");
            // The caption is added first, so it sits above the value.
            Children.Add(_title);
            Children.Add(_text);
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
    }
}
