/*
 * A XAML-compiled resource dictionary that exposes two button styles, for liked and unliked
 * states, looked up by key.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Styling
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TimelineStyles: ResourceDictionary
    {
        public TimelineStyles()
		{
            // Loads the XAML entries that both getters read by key.
            InitializeComponent();
		}

        public Style LikedImageButtonStyle
        {
            get
            {
                // The `as` cast returns null if this key holds something other than a Style.
                return this["LikedImageButtonStyle"] as Style;
            }
        }
        public Style UnLikedImageButtonStyle
        {
            get
            {
                return this["UnLikedImageButtonStyle"] as Style;
            }
        }
    }
}
