using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Messages
{
    /// <summary>
    /// The AddThreadAdmins Page.
    /// </summary>
    ///
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddThreadAdminsPage : BaseContentPage
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="AddThreadAdminsPage" /> class.
        /// </summary>
        public AddThreadAdminsPage() 
        {
            // Loads the XAML layout; named elements such as ParticipantsSearchBar stay null until
            // this call runs.
            InitializeComponent();
        }

        #endregion Constructor
    }
}
