namespace Loop.App.Pages.Pages
{
    using Loop.Core.Abstractions;

    using Loop.Presentation;
    using System.Collections.Generic;
    using Loop.App.Views.Common;
    using Loop.App.Views.Users;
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

        /// <summary>
        /// A follower or admin row; a tap hands the row to the view model's select command.
        /// </summary>
        private object LoadFollowerDataTemplate()
        {
            var tap = new TapGestureRecognizer();
            tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.SelectFollowerCommand", source: this));
            tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
            var row = new StackLayout
            {
                Children = { new AdminSummaryView(), new ListSeparatorLineView { Margin = new Thickness(75, 0, 0, 0) } }
            };
            row.GestureRecognizers.Add(tap);
            return row;
        }
    }
}
