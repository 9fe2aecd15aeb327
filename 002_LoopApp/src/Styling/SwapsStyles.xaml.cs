using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Styling
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SwapsStyles : ResourceDictionary
	{
		/// <summary>
		/// Pages get these styles only after InitializeComponent loads the compiled XAML.
		/// </summary>
		public SwapsStyles()
		{
			InitializeComponent();
		}
	}
}
