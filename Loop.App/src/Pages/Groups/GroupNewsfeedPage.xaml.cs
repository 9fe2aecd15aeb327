namespace Loop.App.Pages.Groups
{
    using Loop.App.ViewModels.Groups;
    using Xamarin.Forms.Xaml;

    /// <summary>
    /// A content page to display a newsfeed of a <see cref="Loop.Core.Groups.Group"/>.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GroupNewsfeedPage : BaseContentPage
    {
        /// <inheritdoc />
        public GroupNewsfeedPage()
        {
            // Builds the controls declared in the page's XAML; named elements stay null until this
            // runs.
            this.InitializeComponent();
        }
    }
}
