/*
 * Popup page that exposes its months collection view and hands itself to any binding context
 * implementing ICollectionViewAware, letting that view model reach the view.
 */
using Loop.App.Mvvm;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Roster.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectRosterMonthPopupPage : BasePopupPage, ICollectionViewContainer
    {
        public SelectRosterMonthPopupPage()
        {
            InitializeComponent();
            View = MonthsCollectionView;
        }

        public CollectionView View { get; set; }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (BindingContext is ICollectionViewAware bindContext)
            {
                // Repeated on every binding context change; contexts without the interface are
                // left untouched.
                bindContext.CollectionViewContainer = this;
            }
        }
    }
}
