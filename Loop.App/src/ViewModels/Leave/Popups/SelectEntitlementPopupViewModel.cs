/*
 * Lists the active leave entitlements passed in by the caller and scrolls to the one already
 * marked selected. When an entitlement is tapped, it is returned to the previous page through
 * GoBackAsync. The collection view container is supplied through ICollectionViewAware and is used
 * only for that initial scroll.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Roster.Models.Leave;
using Loop.Framework.Commands;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Navigation;
using Xamarin.Forms;

namespace Loop.App.ViewModels.Leave.Popups
{
    public class SelectEntitlementPopupViewModel : BasePopupViewModel, ICollectionViewAware
    {
        #region Fields
        
        private ObservableRangeCollection<LeaveEntitlementModel> _entitlements;

        private IAsyncCommand<LeaveEntitlementModel> _selectEntitlementCommand;

        #endregion

        #region Constructors

        public SelectEntitlementPopupViewModel(
            IPopupNavigationService popupNavigationService,
            ILocalizationService localizationService) : base(popupNavigationService, localizationService)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Must be assigned before OnNavigatedTo whenever an entitlement is already selected, since
        /// the scroll uses its View.
        /// </summary>
        public ICollectionViewContainer CollectionViewContainer { get; set; }
        
        public ObservableRangeCollection<LeaveEntitlementModel> Entitlements
        {
            get => _entitlements;
            set => SetProperty(ref _entitlements, value);
        }
        
        public IAsyncCommand<LeaveEntitlementModel> SelectEntitlementCommand =>
            _selectEntitlementCommand ??= new AsyncCommand<LeaveEntitlementModel>(
                async item => await SelectEntitlementAsync(item),
                _ => CanNavigate)
                .ObservesProperty(() => CanNavigate);

        #endregion
        
        #region Methods

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            parameters.TryGetValue(NavigationParameterKeys.LeaveEntitlements, out IEnumerable<LeaveEntitlementModel> entitlements);
            
            // Inactive entitlements are dropped and a missing list becomes empty. The index below
            // refers to this filtered list, so one inactive entry before the selected one shifts
            // its index down by one.
            Entitlements = new ObservableRangeCollection<LeaveEntitlementModel>(entitlements?.Where(x => x.IsActive) ?? new List<LeaveEntitlementModel>());

            var entitlement = Entitlements?.FirstOrDefault(x => x.IsSelected);

            if (entitlement != null)
            {
                var index = Entitlements?.IndexOf(entitlement) ?? 0;
                
                // Centres the first selected entry without animation so the list opens already
                // positioned.
                CollectionViewContainer.View.ScrollTo(index, position: ScrollToPosition.Center, animate: false);
            }
        }

        private async Task SelectEntitlementAsync(LeaveEntitlementModel entitlement)
        {
            // Blocks further taps until GoBackAsync returns, so a second selection cannot start
            // another back navigation.
            CanNavigate = false;
            
            var navParams = new NavigationParameters
            {
                { NavigationParameterKeys.LeaveEntitlement, entitlement }
            };
            
            await PopupNavigationService.GoBackAsync(navParams);
            
            CanNavigate = true;
        }

        #endregion
    }
}
