/*
 * Popup page that hands itself, with its reasons list as View, to any binding context implementing
 * ICollectionViewAware.
 */
using Loop.App.Mvvm;
using Loop.App.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.BankDuties.Popups
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CancelDutyReasonsPopUpPage : BasePopupPage, ICollectionViewContainer
    {
		public CancelDutyReasonsPopUpPage()
        {
            InitializeComponent();
            // Set after InitializeComponent, since the XAML load creates ReasonsCollectionView.
            View = ReasonsCollectionView;
		}

        public CollectionView View { get; set; }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Other binding contexts are ignored; an earlier context keeps its reference.
            if (this.BindingContext is ICollectionViewAware binding)
            {
                binding.CollectionViewContainer = this;
            }
        }
	}
}
