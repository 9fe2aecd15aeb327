/*
 * Code-behind for a popup page that loads its compiled XAML layout and then gives it an
 * action-sheet style animation.
 */
using Loop.App.Animations;
using Loop.App.ViewModels.Leave.Popups;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Leave.Popups
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class RequestLeaveSuccessPopupPage : BasePopupPage
  {
    public RequestLeaveSuccessPopupPage()
    {
      this.InitializeComponent();
      // Because this runs after InitializeComponent, it overrides any Animation value the XAML
      // set.
      Animation = new ActionSheetPopupAnimation();
    }
  }
}
