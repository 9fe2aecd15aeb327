#pragma warning disable RECS0165 // Asynchronous methods should return a Task instead of void
#pragma warning disable CA1304 // Specify CultureInfo
#pragma warning disable CA1307 // Specify StringComparison
#pragma warning disable CA1822 // Mark members as static
#pragma warning disable CA1307 // Specify StringComparison for clarity
#pragma warning disable CA1310 // Specify StringComparison for correctness
namespace Loop.App.Pages.Messages
{
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class GroupChatNamePage : global::Loop.App.Pages.BaseContentPage
    {

        public GroupChatNamePage()
        {
            // InitializeComponent is generated from the page's XAML and builds its elements, so
            // any constructor code that uses named XAML elements must come after this call.
            InitializeComponent();
        }
    }
}
#pragma warning restore RECS0165 // Asynchronous methods should return a Task instead of void
#pragma warning restore CA1304 // Specify CultureInfo
#pragma warning restore CA1307 // Specify StringComparison
#pragma warning restore CA1822 // Mark members as static
#pragma warning restore CA1307 // Specify StringComparison for clarity
#pragma warning restore CA1310 // Specify StringComparison for correctness
