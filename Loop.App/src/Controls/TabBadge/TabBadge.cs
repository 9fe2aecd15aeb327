using Xamarin.Forms;

namespace Loop.App.Controls.TabBadge
{
    /// <summary>
    /// Where a badge sits on its tab.
    /// </summary>
    public enum BadgePosition
    {
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center,
        Top,
        Bottom,
        Left,
        Right
    }

    /// <summary>
    /// A badge on a tab (a page of a tabbed page): its text, none when empty, and its colour; the
    /// platform draws it on the tab.
    /// </summary>
    public static class TabBadge
    {
        public static readonly BindableProperty BadgeTextProperty =
            BindableProperty.CreateAttached("BadgeText", typeof(string), typeof(TabBadge), default(string));

        public static readonly BindableProperty BadgeColorProperty =
            BindableProperty.CreateAttached("BadgeColor", typeof(Color), typeof(TabBadge), Color.Default);

        public static string GetBadgeText(BindableObject view) => (string)view.GetValue(BadgeTextProperty);

        public static void SetBadgeText(BindableObject view, string value) => view.SetValue(BadgeTextProperty, value);

        public static Color GetBadgeColor(BindableObject view) => (Color)view.GetValue(BadgeColorProperty);

        public static void SetBadgeColor(BindableObject view, Color value) => view.SetValue(BadgeColorProperty, value);
    }
}
