/*
 * Popup that hands its list to its view model: when the binding context implements
 * ICollectionViewAware, the page sets itself as that model's CollectionViewContainer.
 */
using Loop.App.Mvvm;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Leave.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectEntitlementPopupPage : BasePopupPage, ICollectionViewContainer
    {
        public SelectEntitlementPopupPage()
        {
            InitializeComponent();
            // Set after InitializeComponent, since ItemsCollectionView exists only once the XAML
            // has been loaded.
            View = ItemsCollectionView;
        }

        public CollectionView View { get; set; }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (BindingContext is ICollectionViewAware viewAware)
            {
                viewAware.CollectionViewContainer = this;
            }
        }
    }
}
