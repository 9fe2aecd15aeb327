/*
 * Provides a ResourceDictionary whose entries are defined in its paired XAML markup and filled in
 * when an instance is constructed.
 */
using Loop.App.Controls;

using Microsoft.Extensions.Configuration;

using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Styling
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Styles : ResourceDictionary
    {
        #region Constructor

        public Styles()
        {
            InitializeComponent();
        }
        #endregion

        private void __InitComponentRuntime()
        {
            // Parses the XAML tied to the Styles type at runtime and adds the resources it
            // declares to this dictionary.
            Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(Styles));
        }
    }
}
