/*
 * Draws a group heading as a bold title with an optional grey subtitle below it, stacked inside
 * padding. Each bindable property writes straight into its label from its change callback, and
 * IsHeaderVisible shows or hides the whole stack at once.
 */
using Xamarin.Forms;

namespace Loop.App.Views.BankDuties
{
    /// <summary>
    /// The day heading above a group of duties: the date and, under it, a subtitle such as the
    /// block the duties belong to. Nothing shows while IsHeaderVisible is false.
    /// </summary>
    public class BankDutyGroupedHeaderView : ContentView
    {
        /// <summary>
        /// The title label takes the new text as it is, null included.
        /// </summary>
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(BankDutyGroupedHeaderView), null,
            propertyChanged: (b, o, n) => ((BankDutyGroupedHeaderView)b)._title.Text = (string)n);

        public static readonly BindableProperty SubTitleProperty = BindableProperty.Create(nameof(SubTitle), typeof(string), typeof(BankDutyGroupedHeaderView), null,
            propertyChanged: (b, o, n) => ((BankDutyGroupedHeaderView)b).UpdateSubTitle());

        /// <summary>
        /// Hides the stack in Content, not the view itself. Content is built in the constructor, so
        /// it exists before any change can arrive.
        /// </summary>
        public static readonly BindableProperty IsHeaderVisibleProperty = BindableProperty.Create(nameof(IsHeaderVisible), typeof(bool), typeof(BankDutyGroupedHeaderView), true,
            propertyChanged: (b, o, n) => ((BankDutyGroupedHeaderView)b).Content.IsVisible = (bool)n);

        private readonly Label _title = new Label { FontSize = 14 };
        /// <summary>
        /// Starts hidden so a heading with no subtitle leaves no empty line under the date.
        /// </summary>
        private readonly Label _subTitle = new Label { FontSize = 12, IsVisible = false };

        public BankDutyGroupedHeaderView()
        {
            _title.SetDynamicResource(StyleProperty, "BoldLabelStyle");
            _subTitle.SetDynamicResource(Label.TextColorProperty, "DarkGreyText");
            Content = new StackLayout { Padding = new Thickness(10, 10, 10, 5), Spacing = 2, Children = { _title, _subTitle } };
        }

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public string SubTitle
        {
            get => (string)GetValue(SubTitleProperty);
            set => SetValue(SubTitleProperty, value);
        }

        public bool IsHeaderVisible
        {
            get => (bool)GetValue(IsHeaderVisibleProperty);
            set => SetValue(IsHeaderVisibleProperty, value);
        }

        private void UpdateSubTitle()
        {
            _subTitle.Text = SubTitle;
            // Null or empty text hides the label; any other text shows it.
            _subTitle.IsVisible = !string.IsNullOrEmpty(SubTitle);
        }
    }
}
