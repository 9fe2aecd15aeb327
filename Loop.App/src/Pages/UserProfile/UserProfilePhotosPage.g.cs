using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.UserProfile {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UserProfilePhotosPage : BaseContentPage {
        public UserProfilePhotosPage() {
            this.InitializeComponent();
        }
    }
}
