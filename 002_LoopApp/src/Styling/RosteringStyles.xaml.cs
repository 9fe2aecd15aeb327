using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Styling
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [XamlFilePath("Styling/RosteringStyles.xaml")]
    public partial class RosteringStyles : ResourceDictionary
    {
        public RosteringStyles()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Null when the entry isn't a Style; a missing key throws instead.
        /// </summary>
        public Style DutyIconStyle => this["DutyIconStyle"] as Style;
        public Style PriorityRequestIconStyle => this["PriorityRequestIconStyle"] as Style;
    }
}
