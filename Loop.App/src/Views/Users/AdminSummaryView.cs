/*
 * Shows a user's photo, or their initials when there is no image, along with their name, and
 * refreshes whenever the binding context becomes a user cell.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Users
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AdminSummaryView : ContentView
    {
        public AdminSummaryView()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Any other context, null included, leaves the controls as they were.
            if (this.BindingContext is Models.Pages.IUserCell user)
            {
                this.Avatar.IsVisible = user.User.HasImage;
                if (this.Avatar.IsVisible) this.Avatar.Source = user.User.ImageUrl;

                // The hidden control keeps its old value.
                this.Initials.IsVisible = !user.User.HasImage;
                if (this.Initials.IsVisible) this.Initials.FullName = user.User.Name;

                this.DisplayNameLabel.Text = user.User.Name;
            }
        }
    }
}
