/*
 * Shows up to three user profiles from a collection of summaries, each as an avatar image or, when
 * the profile has no image, as initials from the name. Profiles is the only input, and its change
 * callback rebuilds all three slots from the first three entries, using the frame, image and
 * initials controls that InitializeComponent creates from the XAML.
 */
using Loop.Core.Users;
using System.Collections.ObjectModel;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Messages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProfileListView : ContentView
    {
        /// <summary>
        /// The callback runs when a new collection is assigned, not when items are added to or
        /// removed from the same collection, since no CollectionChanged handler is attached.
        /// </summary>
        public static readonly BindableProperty ProfilesProperty =
            BindableProperty.Create(nameof(Profiles), typeof(ObservableCollection<UserProfileSummary>), typeof(ProfileListView), null, propertyChanged: ProfilesPropertyChanged);

        public ObservableCollection<UserProfileSummary> Profiles
        {
            get => (ObservableCollection<UserProfileSummary>)GetValue(ProfilesProperty);
            set => SetValue(ProfilesProperty, value);
        }

        public ProfileListView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// All frames are hidden first so a shorter list clears slots left by a longer one: going
        /// from three profiles to two leaves the third frame hidden. Entries past the third are
        /// ignored.
        /// </summary>
        private static void ProfilesPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ProfileListView profileListView = bindable as ProfileListView;
            // A null collection returns before the reset, so the frames keep what the previous
            // collection showed.
            if (profileListView != null && profileListView.Profiles != null)
            {
                profileListView.FirstImageFrame.IsVisible = false;
                profileListView.SecondImageFrame.IsVisible = false;
                profileListView.ThirdImageFrame.IsVisible = false;

                if (profileListView.Profiles.Count > 0)
                {
                    var firstProfile = profileListView.Profiles[0];
                    // HasImage makes exactly one of avatar or initials visible per slot, while
                    // Source and FullName are set either way.
                    profileListView.FirstImageAvatar.IsVisible = firstProfile.HasImage;
                    profileListView.FirstImageAvatar.Source = firstProfile.ImageUrl;
                    profileListView.FirstImageInitials.IsVisible = !firstProfile.HasImage;
                    profileListView.FirstImageInitials.FullName = firstProfile.Name;
                    profileListView.FirstImageFrame.IsVisible = true;
                }

                if (profileListView.Profiles.Count > 1)
                {
                    var secondProfile = profileListView.Profiles[1];
                    profileListView.SecondImageAvatar.IsVisible = secondProfile.HasImage;
                    profileListView.SecondImageAvatar.Source = secondProfile.ImageUrl;
                    profileListView.SecondImageInitials.IsVisible = !secondProfile.HasImage;
                    profileListView.SecondImageInitials.FullName = secondProfile.Name;
                    profileListView.SecondImageFrame.IsVisible = true;
                }

                if (profileListView.Profiles.Count > 2)
                {
                    var thirdProfile = profileListView.Profiles[2];
                    profileListView.ThirdImageAvatar.IsVisible = thirdProfile.HasImage;
                    profileListView.ThirdImageAvatar.Source = thirdProfile.ImageUrl;
                    profileListView.ThirdImageInitials.IsVisible = !thirdProfile.HasImage;
                    profileListView.ThirdImageInitials.FullName = thirdProfile.Name;
                    profileListView.ThirdImageFrame.IsVisible = true;
                }
            }
        }
    }
}
