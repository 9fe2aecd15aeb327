/*
 * Popup page that hands itself to an ICollectionViewAware binding context as its collection view
 * container, so the view model can reach the page's CollectionView.
 */
using Loop.App.Mvvm;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.CallOuts.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CallOutTypesPopupPage : BasePopupPage, ICollectionViewContainer
    {
        public CallOutTypesPopupPage()
        {
            this.InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Binding contexts that don't implement ICollectionViewAware are left alone.
            if (this.BindingContext is ICollectionViewAware typedBindingContext)
            {
                typedBindingContext.CollectionViewContainer = this;
            }
        }

        /// <summary>
        /// Null until assigned.
        /// </summary>
        public CollectionView View { get; set; }
    }
}
