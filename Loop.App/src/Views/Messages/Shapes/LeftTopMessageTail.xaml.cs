/*
 * Code-behind whose whole visual content comes from its compiled XAML.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Messages.Shapes
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LeftTopMessageTail
    {
        public LeftTopMessageTail()
        {
            // Builds that declared content.
            InitializeComponent();
        }
    }
}
