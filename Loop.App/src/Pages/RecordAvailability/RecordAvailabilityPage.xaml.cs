/*
 * Xamarin.Forms page whose visual content is declared in its XAML.
 */
namespace Loop.App.Pages.RecordAvailability
{
  using Xamarin.Forms;

  public partial class RecordAvailabilityPage : BaseContentPage
  {
    public RecordAvailabilityPage()
    {
      // Builds the XAML-declared controls; run before accessing any named element.
      InitializeComponent();
    }
  }
}
