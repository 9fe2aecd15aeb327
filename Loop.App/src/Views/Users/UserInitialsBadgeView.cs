using Loop.App.Styling;
using Xamarin.Forms;

namespace Loop.App.Views.Users
{
    /// <summary>
    /// A person chosen from a list, shown by their initials with a mark while they are selected;
    /// bound to the cell's User.Name and IsSelected.
    /// </summary>
    public class UserInitialsBadgeView : ContentView
    {
        public UserInitialsBadgeView()
        {
            var initials = new UserInitialsView { HeightRequest = 40, WidthRequest = 40 };
            initials.SetBinding(UserInitialsView.FullNameProperty, "User.Name");

            var mark = new Label { Text = IconFont.SelectedMark, HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.Start };
            mark.SetDynamicResource(Label.FontFamilyProperty, "AllocateIconsRegular");
            mark.SetDynamicResource(Label.TextColorProperty, "IconPurple");
            mark.SetBinding(IsVisibleProperty, "IsSelected");

            var name = new Label { FontSize = 12, HorizontalTextAlignment = TextAlignment.Center, LineBreakMode = LineBreakMode.TailTruncation };
            name.SetBinding(Label.TextProperty, "User.Name");

            Content = new StackLayout
            {
                WidthRequest = 64,
                Children = { new Grid { Children = { initials, mark } }, name }
            };
        }
    }
}
