/*
 * Code-behind for a XAML view compiled at build time, not parsed at runtime.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Messages.Shapes
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RightTopMessageTail
    {
        public RightTopMessageTail()
        {
            // Instantiates the markup.
            InitializeComponent();
        }
    }
}
