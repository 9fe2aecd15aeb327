/*
 * Popup page that hands its options list, through itself, to any binding context implementing
 * ICollectionViewAware, so that view model can reach the collection view.
 */
using Loop.App.Mvvm;
using Loop.App.ViewModels.RecordAvailability.Popups;
using Loop.Framework.Core.Navigation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.RecordAvailability.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AvailabilityTypesPopupPage : BasePopupPage, IInitialize, ICollectionViewContainer
    {
        public AvailabilityTypesPopupPage()
        {
            InitializeComponent();

            // Must follow InitializeComponent, which creates OptionsCollectionView; before that
            // call View would be null.
            this.View = OptionsCollectionView;

        }

        public CollectionView View { get; set; }

        public void Initialize(INavigationParameters parameters)
        {
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Binding contexts without ICollectionViewAware are ignored and receive no container.
            if (BindingContext is ICollectionViewAware viewPage)
            {
                viewPage.CollectionViewContainer = this;
            }
        }

    }
}
