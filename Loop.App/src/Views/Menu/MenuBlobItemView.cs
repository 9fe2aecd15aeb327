using Xamarin.Forms;

namespace Loop.App.Views.Menu
{
    /// <summary>
    /// A tile of a menu's grid: the icon glyph above the title, on a white rounded card; tapping it
    /// runs its command with its parameter.
    /// </summary>
    public class MenuBlobItemView : MenuItemView
    {
        public MenuBlobItemView()
        {
            var icon = new Label { FontSize = 30, HorizontalTextAlignment = TextAlignment.Center };
            icon.SetDynamicResource(Label.FontFamilyProperty, "AllocateIconsRegular");
            icon.SetBinding(Label.TextProperty, new Binding(nameof(Icon), source: this));
            icon.SetBinding(Label.TextColorProperty, new Binding(nameof(IconColor), source: this));

            var title = new Label { FontSize = 15, HorizontalTextAlignment = TextAlignment.Center };
            title.SetDynamicResource(Label.FontFamilyProperty, "InterSemiBold");
            title.SetBinding(Label.TextProperty, new Binding(nameof(Title), source: this));

            Content = new Frame
            {
                BackgroundColor = Color.White,
                CornerRadius = 10,
                HasShadow = false,
                Padding = new Thickness(10, 15),
                Content = new StackLayout { Spacing = 5, Children = { icon, title } }
            };
        }
    }
}
