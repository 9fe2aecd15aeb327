/*
 * Shows a popup page of bank duty filter options in a collection view and hands that view to its
 * view model through the container interface. When its navigation parameters are handled, the list
 * height is set from the kind of filter setting passed in.
 */
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Roster.Models.BankDuties;
using Loop.Framework.Core.Navigation;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.BankDuties.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BankDutyFilterOptionPickerPopupPage : BasePopupPage, IInitialize, ICollectionViewContainer
    {
        public BankDutyFilterOptionPickerPopupPage()
        {
            InitializeComponent();
            
            // Must come after InitializeComponent, which creates OptionsCollectionView; any
            // earlier and View would be null.
            View = OptionsCollectionView;
        }

        public CollectionView View { get; set; }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Each new binding context that implements ICollectionViewAware gets this page as its
            // container, so it can reach View.
            if (BindingContext is ICollectionViewAware collectionViewAware)
            {
                collectionViewAware.CollectionViewContainer = this;
            }
        }

        public void Initialize(INavigationParameters parameters)
        {
            if (parameters.TryGetValue(NavigationParameterKeys.BankDutyFilterSetting, out BankDutyFilterSetting filterSetting))
            {
                var filterSettingType = filterSetting.GetFilterSettingType();
                // Only these three setting types get a fixed 150 height. Other types, or a missing
                // parameter, keep the height set in XAML.
                if (filterSettingType == BankDutyFilterSettingType.BankingDepartment ||
                        filterSettingType == BankDutyFilterSettingType.Health ||
                        filterSettingType == BankDutyFilterSettingType.Reason)
                {
                    OptionsCollectionView.HeightRequest = 150;
                }
            }
        }
    }
}
