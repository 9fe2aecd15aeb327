/*
 * Xamarin.Forms page whose controls come from XAML compiled at build time and loaded by the
 * constructor.
 */
using System.Runtime.CompilerServices;
using Loop.Framework.Core.Navigation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Leave
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AffectedDutiesPage : BaseContentPage, IDestructible
    {
        public AffectedDutiesPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Empty, so destroying the page releases nothing.
        /// </summary>
        public void Destroy()
        {
        }
    }
}
