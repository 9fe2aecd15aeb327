using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Styling {
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class Styles : ResourceDictionary {
    private void __InitComponentRuntime() {
      // Fills this dictionary from the XAML resource tied to this type.
      Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof (Styles));
    }
  }
}
