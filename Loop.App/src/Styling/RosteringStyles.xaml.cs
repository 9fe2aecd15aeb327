/*
 * Loads styles from XAML into this resource dictionary and exposes two of them as typed properties
 * looked up by key.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Styling
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RosteringStyles : ResourceDictionary
    {
        public RosteringStyles()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Yields null when the entry under this key is not a Style.
        /// </summary>
        public Style DutyIconStyle => this["DutyIconStyle"] as Style;
        public Style PriorityRequestIconStyle => this["PriorityRequestIconStyle"] as Style;

		private void __InitComponentRuntime() {global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::Loop.App.Styling.RosteringStyles));}
    }
}
