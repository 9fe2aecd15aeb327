/*
 * Loads the selected organisation's cloud staff organisations and marks each one ticked or not
 * from the choices saved on the device. It then exposes them for editing. Loading happens only on
 * a fresh navigation. Confirming saves the edited list, flags the cloud staff duties for
 * reloading, and closes with NeedsRefresh.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Roster.Models.CloudStaff;
using Loop.Core.Roster.Services;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.CloudStaff.Popups
{
    /// <summary>
    /// The organisations whose duties cloud staff shows. The choice is kept on the device; saving
    /// it marks the duties for reloading and closes the popup.
    /// </summary>
    public class CloudStaffPreferencesPopupViewModel : BasePopupViewModel
    {
        private readonly ICustomerService _customerService;
        private readonly ICloudStaffService _cloudStaffService;
        private readonly ICloudStaffFilterService _cloudStaffFilterService;
        /// <summary>
        /// The same Organisation objects are edited by the view and saved on confirm, so their
        /// CheckedState is the user's choice.
        /// </summary>
        private List<Organisation> _organisations;

        public CloudStaffPreferencesPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService,
            ICustomerService customerService, ICloudStaffService cloudStaffService, ICloudStaffFilterService cloudStaffFilterService)
            : base(popupNavigationService, localizationService)
        {
            _customerService = customerService;
            _cloudStaffService = cloudStaffService;
            _cloudStaffFilterService = cloudStaffFilterService;
        }

        public List<Organisation> Organisations
        {
            get => _organisations;
            set => SetProperty(ref _organisations, value);
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            // Coming back to the popup from another page keeps the ticks the user has already
            // changed.
            if (parameters.GetNavigationMode() != NavigationMode.New)
            {
                return;
            }

            IsBusy = true;
            var customer = await _customerService.GetSelectedCustomerAsync();
            // A null response or null Data gives an empty list, so the loop and the binding still
            // work.
            var organisations = (await _cloudStaffService.GetOrganisations(customer))?.Data?.ToList() ?? new List<Organisation>();
            // These saved entries are matched to the loaded organisations by Code.
            var saved = await _cloudStaffFilterService.GetCloudPreferencesAsync();

            // An organisation not chosen before starts chosen, as all of them do the first time.
            foreach (var organisation in organisations)
            {
                // If saved holds A unticked, then organisations A and B become A false and B true.
                // With duplicate codes the first saved entry wins, and a null saved list ticks
                // every organisation.
                organisation.CheckedState = saved?.FirstOrDefault(x => x.Code == organisation.Code)?.CheckedState ?? true;
            }

            // Assigned after the loop, so the view receives the list with its states already set.
            Organisations = organisations;
            IsBusy = false;
        }

        protected override async Task ConfirmAsync(INavigationParameters navigationParameters)
        {
            // Saves the whole list, ticked and unticked, so a later load can restore each state.
            await _cloudStaffFilterService.SaveCloudPreferencesAsync(Organisations);
            // The refresh flag is saved separately from the choices.
            await _cloudStaffFilterService.SaveCloudStaffRefreshStateAsync(true);
            // NeedsRefresh tells the page below to reload.
            await CloseAsync(new NavigationParameters { { NavigationParameterKeys.NeedsRefresh, true } });
        }
    }
}
