/*
 * Fills a page summary card from its binding context, choosing by interface which content setter
 * runs each time the context changes. For a search result it shows either the image avatar or name
 * initials, a settings icon only for the user's own page, the name, and a follower count with
 * singular or plural wording.
 */
using FFImageLoading.Forms;
using Loop.App.Resources;
using Loop.Core.Common.Search;
using Loop.Core.Social.Dto;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PageSummaryView
    {
        public PageSummaryView()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // An object implementing both interfaces takes this first branch; any other context,
            // including null, leaves the controls as they were.
            if (BindingContext is IUserPageSummary userPageSummary)
            {
                SetContent(userPageSummary);
            }
            else if (BindingContext is IGlobalSearchPageItem globalSearchPageItem)
            {
                SetContent(globalSearchPageItem);
            }
        }

        private void SetContent(IGlobalSearchPageItem model)
        {
            Avatar.IsVisible = model.HasImage;

            if (Avatar.IsVisible)
            {
                Avatar.Source = model.ImageUrl;
            }

            // This is the inverse of the avatar's visibility, so exactly one of the two shows.
            Initials.IsVisible = !model.HasImage;

            if (Initials.IsVisible)
            {
                Initials.FullName = model.Name;
            }

            SettingsIcon.IsVisible = model.IsMyPage;
            DisplayNameLabel.Text = model.Name;

            // Only a count of exactly 1 uses the singular resource; 0 or 5 both use the plural
            // one.
            if (model.Followers == 1)
            {
                DescriptionLabel.Text = $"1 {AppResources.Follower}";
            }
            else
            {
                DescriptionLabel.Text= $"{model.Followers} {AppResources.Followers}";
            }
        }
    }
}
