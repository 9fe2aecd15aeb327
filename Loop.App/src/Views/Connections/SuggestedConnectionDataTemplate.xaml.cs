/*
 * Defines a Xamarin.Forms data template whose content comes from its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Connections {

	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SuggestedConnectionDataTemplate : DataTemplate {

		public SuggestedConnectionDataTemplate() {
			// Without this call the template has none of its XAML-defined content.
			InitializeComponent();
		}

	}

}
