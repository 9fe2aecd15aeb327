/*
 * A popup page that hands its rates collection view to a view model able to receive it, by
 * registering itself as that view model's container whenever the binding context changes.
 */
using Rg.Plugins.Popup.Pages;

namespace Loop.App.Pages.CallOuts.Popups
{
    [Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class CallOutRatesPopupPage : BasePopupPage, Mvvm.ICollectionViewContainer
	{
		public CallOutRatesPopupPage()
		{
			InitializeComponent();

			// This must follow InitializeComponent, which creates RatesCollectionView from the
			// XAML.
			View = RatesCollectionView;
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Contexts that do not implement ICollectionViewAware are ignored.
            if (BindingContext is Mvvm.ICollectionViewAware aware) 
                aware.CollectionViewContainer = this;
        }

        public Xamarin.Forms.CollectionView View { get; set; }
	}
}
