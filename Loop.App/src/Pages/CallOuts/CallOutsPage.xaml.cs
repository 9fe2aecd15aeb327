/*
 * Code-behind for a Xamarin.Forms page whose XAML is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.CallOuts
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class CallOutsPage : BaseContentPage
  {
    public CallOutsPage()
    {
      // Builds the XAML-declared controls; they can't be used before this call.
      InitializeComponent();
    }
  }
}
