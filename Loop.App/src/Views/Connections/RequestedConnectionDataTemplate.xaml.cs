/*
 * A XAML-compiled data template whose constructor loads the content defined in its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Connections
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class RequestedConnectionDataTemplate : DataTemplate
	{
		public RequestedConnectionDataTemplate ()
		{
			// Without this call, the template carries none of its markup-defined content.
			InitializeComponent ();
		}
	}
}
