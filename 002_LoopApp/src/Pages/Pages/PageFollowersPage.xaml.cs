namespace Loop.App.Pages.Pages
{
    using Loop.Core.Abstractions;

    using Loop.Presentation;
    using System.Collections.Generic;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PageFollowersPage : BaseContentPage
    {


        /// <summary>
        /// Initializes a new instance of the <see cref="PageFollowersPage"/> class.
        /// </summary>
        /// <param name="localizationService">The service that translates the tab titles.</param>
        public PageFollowersPage(ILocalizationService localizationService)
        {
            InitializeComponent();

            // Must follow InitializeComponent, which creates PageFollowersTabs. Titles are listed
            // in tab order: all followers first, then administrators.
            this.PageFollowersTabs.TabList = new List<string> {
            localizationService.Translate("All"),
            localizationService.Translate("Admins")
        };
        }
    }
}
