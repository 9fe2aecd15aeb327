/*
 * Pairs this partial class with its XAML markup, which is compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Messages.Shapes
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LeftBottomMessageTail
    {
        public LeftBottomMessageTail()
        {
            // Creates the elements declared in the markup.
            InitializeComponent();
        }
    }
}
