/*
 * Adds bindable separator and scroll-direction settings to a compiled XAML content view.
 */
using Loop.Core.Roster.Models.CallOuts;
using Loop.Core.Roster.Models.Duties;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.CallOuts
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CallOutView : ContentView
    {
        /// <summary>
        /// Defaults to true; TwoWay also writes view-side changes back to the bound source.
        /// </summary>
        public static readonly BindableProperty HasLineSeparatorProperty = BindableProperty.Create(nameof(HasLineSeparator), typeof(bool), typeof(CallOutView), true, BindingMode.TwoWay);

        /// <summary>
        /// Starts vertical until a binding or setter supplies another orientation.
        /// </summary>
        public static readonly BindableProperty ScrollOrientationProperty = BindableProperty.Create(nameof(ScrollOrientation), typeof(ScrollOrientation), typeof(CallOutView), ScrollOrientation.Vertical, BindingMode.TwoWay);
    }
}
