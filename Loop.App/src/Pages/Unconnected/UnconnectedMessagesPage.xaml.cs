/*
 * A page whose only code is a constructor that loads its layout from compiled XAML, leaving all
 * content and behaviour to the markup and its bindings.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Unconnected
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UnconnectedMessagesPage : BaseContentPage
    {
        /// <summary>
        /// Its view model is UnconnectedMessagesViewModel.
        /// </summary>
        public UnconnectedMessagesPage()
        {
            InitializeComponent();
        }
    }
}
