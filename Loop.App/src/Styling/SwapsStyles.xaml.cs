/*
 * A resource dictionary whose entries are filled from the XAML markup paired with this type.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Styling
{
	public partial class SwapsStyles : ResourceDictionary
	{
		public SwapsStyles()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Loads this type's XAML at runtime and applies its entries to this dictionary instance.
		/// </summary>
		private void __InitComponentRuntime() {global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::Loop.App.Styling.SwapsStyles));}
	}
}
