/*
 * Popup code-behind that exposes its months collection view as View and hands itself to any
 * binding context that implements ICollectionViewAware.
 */
using Loop.App.Mvvm;
using Loop.Presentation.PayPeriodConfirmation.Popups;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.PayPeriodConfirmation.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectMonthForHistoricalPayPeriodConfirmationsPopup : BasePopupPage, ICollectionViewContainer
    {
        public SelectMonthForHistoricalPayPeriodConfirmationsPopup()
        {
            InitializeComponent();

            // Set after InitializeComponent, which creates the named MonthsCollectionView from the
            // XAML.
            View = MonthsCollectionView;
        }

        public CollectionView View { get; set; }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Runs on every binding context change; contexts that do not implement
            // ICollectionViewAware are left untouched.
            if (BindingContext is ICollectionViewAware collectionViewAwareBindingContext)
                collectionViewAwareBindingContext.CollectionViewContainer = this;
        }
    }
}
