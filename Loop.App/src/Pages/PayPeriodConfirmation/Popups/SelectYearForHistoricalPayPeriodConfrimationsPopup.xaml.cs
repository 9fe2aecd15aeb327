/*
 * Exposes the popup's year CollectionView through ICollectionViewContainer and hands the page
 * itself to any binding context that implements ICollectionViewAware, so that context can reach
 * the view.
 */
using Loop.App.Mvvm;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.PayPeriodConfirmation.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectYearForHistoricalPayPeriodConfrimationsPopup : BasePopupPage, ICollectionViewContainer
    {
        public SelectYearForHistoricalPayPeriodConfrimationsPopup()
        {
            InitializeComponent();

            // Assigned after InitializeComponent, which creates YearsCollectionView from the XAML.
            View = YearsCollectionView;
        }

        public CollectionView View { get; set; }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Contexts that aren't ICollectionViewAware are left untouched.
            if (BindingContext is ICollectionViewAware collectionViewAware)
                collectionViewAware.CollectionViewContainer = this;
        }
    }
}
