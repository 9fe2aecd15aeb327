/*
 * Code-behind for a resource dictionary whose entries are defined in compiled XAML markup.
 */
namespace Loop.App.Styling
{
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    
    
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MessageNewChatStyles : global::Xamarin.Forms.ResourceDictionary
    {
        public MessageNewChatStyles()
        {
            // Loads the XAML-defined resources into this dictionary; without it the dictionary
            // stays empty.
            InitializeComponent();
        }
    }
}
