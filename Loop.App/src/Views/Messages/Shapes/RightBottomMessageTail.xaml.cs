/*
 * Adds no logic beyond loading its paired XAML markup.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Messages.Shapes
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RightBottomMessageTail
    {
        public RightBottomMessageTail()
        {
            // Loads the XAML-declared elements into this instance.
            InitializeComponent();
        }
    }
}
