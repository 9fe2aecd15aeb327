/*
 * Code-behind for a XAML resource dictionary that is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Styling
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class ElementStyles : ResourceDictionary
  {
    public ElementStyles()
    {
      // Loads the dictionary's XAML-defined entries.
      InitializeComponent();
    }
  }
}
