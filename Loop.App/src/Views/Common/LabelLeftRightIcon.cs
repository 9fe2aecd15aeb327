/*
 * Places two labels side by side in one grid row: the left one in an Auto column sized to its
 * text, and the right one in a star column that takes the rest of the width. Each bindable
 * property forwards its value to exactly one of the two labels when it changes, so text, style and
 * margin are set per side.
 */
using Xamarin.Forms;

namespace Loop.App.Views.Common
{
    /// <summary>
    /// A caption on the left and its value on the right of a detail row.
    /// </summary>
    public class LabelLeftRightIcon : Grid
    {
        /// <summary>
        /// Defaults are never pushed into the labels, because propertyChanged runs only on a
        /// change, so an unset side shows nothing.
        /// </summary>
        public static readonly BindableProperty LeftTextProperty = BindableProperty.Create(nameof(LeftText), typeof(string), typeof(LabelLeftRightIcon), null,
            propertyChanged: (b, o, n) => ((LabelLeftRightIcon)b)._left.Text = (string)n);

        public static readonly BindableProperty RightTextProperty = BindableProperty.Create(nameof(RightText), typeof(string), typeof(LabelLeftRightIcon), null,
            propertyChanged: (b, o, n) => ((LabelLeftRightIcon)b)._right.Text = (string)n);

        /// <summary>
        /// The style replaces any earlier style on the left label, and its setters apply only where
        /// the label has no locally set value.
        /// </summary>
        public static readonly BindableProperty LeftTextStyleProperty = BindableProperty.Create(nameof(LeftTextStyle), typeof(Style), typeof(LabelLeftRightIcon), null,
            propertyChanged: (b, o, n) => ((LabelLeftRightIcon)b)._left.Style = (Style)n);

        public static readonly BindableProperty RightTextStyleProperty = BindableProperty.Create(nameof(RightTextStyle), typeof(Style), typeof(LabelLeftRightIcon), null,
            propertyChanged: (b, o, n) => ((LabelLeftRightIcon)b)._right.Style = (Style)n);

        /// <summary>
        /// Applies only to the left label; the right label uses LabelRightMargin.
        /// </summary>
        public static readonly BindableProperty LabelMarginProperty = BindableProperty.Create(nameof(LabelMargin), typeof(Thickness), typeof(LabelLeftRightIcon), default(Thickness),
            propertyChanged: (b, o, n) => ((LabelLeftRightIcon)b)._left.Margin = (Thickness)n);

        public static readonly BindableProperty LabelRightMarginProperty = BindableProperty.Create(nameof(LabelRightMargin), typeof(Thickness), typeof(LabelLeftRightIcon), default(Thickness),
            propertyChanged: (b, o, n) => ((LabelLeftRightIcon)b)._right.Margin = (Thickness)n);

        private readonly Label _left = new Label();
        private readonly Label _right = new Label();

        public LabelLeftRightIcon()
        {
            // Auto followed by Star means a long caption widens the left column and narrows the
            // value, never the other way round.
            ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            Children.Add(_left, 0, 0);
            Children.Add(_right, 1, 0);
        }

        public string LeftText
        {
            get => (string)GetValue(LeftTextProperty);
            set => SetValue(LeftTextProperty, value);
        }

        public string RightText
        {
            get => (string)GetValue(RightTextProperty);
            set => SetValue(RightTextProperty, value);
        }

        public Style LeftTextStyle
        {
            get => (Style)GetValue(LeftTextStyleProperty);
            set => SetValue(LeftTextStyleProperty, value);
        }

        public Style RightTextStyle
        {
            get => (Style)GetValue(RightTextStyleProperty);
            set => SetValue(RightTextStyleProperty, value);
        }

        public Thickness LabelMargin
        {
            get => (Thickness)GetValue(LabelMarginProperty);
            set => SetValue(LabelMarginProperty, value);
        }

        public Thickness LabelRightMargin
        {
            get => (Thickness)GetValue(LabelRightMarginProperty);
            set => SetValue(LabelRightMarginProperty, value);
        }
    }
}
