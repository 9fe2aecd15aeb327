/*
 * Shows how to reach a selected duty and opens directions to it in the device's maps app.
 * Initialize reads the duty from the navigation parameters. It copies the location, the
 * address-visibility flag and the contact number into bindable properties, then looks up the
 * selected organisation's name. NavigateCommand later passes the built Address to the maps
 * service.
 */
using System.Linq;
using Loop.App.Mvvm;
using Loop.App.Services;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Roster.Models.Common;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;
using Xamarin.Forms;

// Written here for the getting there popup, whose page names this namespace.
namespace Loop.App.ViewModels.Roster.Popups
{
    /// <summary>
    /// How to get to a duty: the organisation, the owning unit's location and, when the user may see
    /// it, its address and phone number; Navigate opens directions in the platform's maps.
    /// </summary>
    public class GettingTherePopupViewModel : BasePopupViewModel, IInitialize
    {
        /// <summary>
        /// Opens the native map; it is only called from NavigateCommand.
        /// </summary>
        private readonly IMapsService _mapsService;
        /// <summary>
        /// Gives the selected organisation whose name is shown.
        /// </summary>
        private readonly ICustomerService _customerService;
        private string _workingCustomerName;
        private string _owningUnitLocationName;
        private string _address;
        private string _phoneNumber;
        private bool _canViewFullAddress;
        private bool _phoneNumberVisibility;
        private IAsyncCommand _navigateCommand;

        public GettingTherePopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService,
            IMapsService mapsService, ICustomerService customerService)
            : base(popupNavigationService, localizationService)
        {
            _mapsService = mapsService;
            _customerService = customerService;
        }

        public string WorkingCustomerName
        {
            get => _workingCustomerName;
            set => SetProperty(ref _workingCustomerName, value);
        }

        public string OwningUnitLocationName
        {
            get => _owningUnitLocationName;
            set => SetProperty(ref _owningUnitLocationName, value);
        }

        public string Address
        {
            get => _address;
            set => SetProperty(ref _address, value);
        }

        public string PhoneNumber
        {
            get => _phoneNumber;
            set => SetProperty(ref _phoneNumber, value);
        }

        public bool CanViewFullAddress
        {
            get => _canViewFullAddress;
            set => SetProperty(ref _canViewFullAddress, value);
        }

        public bool PhoneNumberVisibility
        {
            get => _phoneNumberVisibility;
            set => SetProperty(ref _phoneNumberVisibility, value);
        }

        /// <summary>
        /// Built once, on first read. On iOS it opens the iOS map with Address; every other runtime
        /// platform takes the Android call.
        /// </summary>
        public IAsyncCommand NavigateCommand => _navigateCommand ??= new AsyncCommand(
            () => Device.RuntimePlatform == Device.iOS ? _mapsService.OpenIosNativeMap(Address) : _mapsService.OpenAndroidNativeMap(Address));

        /// <summary>
        /// Runs as async void, so the caller gets control back at the customer lookup, after every
        /// location field is already set.
        /// </summary>
        public async void Initialize(INavigationParameters parameters)
        {
            // The selected duty comes in under SelectedDuty.
            var rosterItem = parameters.GetValue<IRosterItem>(NavigationParameterKeys.SelectedDuty);
            // A duty without location details, or none at all, leaves location null. Every field
            // derived from it is then null or false, and Address has no parts.
            var location = (rosterItem as IRosterItemLocationDetails)?.RosterLocationDetails;

            OwningUnitLocationName = location?.LocationName;
            // This is true only when the duty has location details that allow the full address; a
            // missing duty gives false, not null.
            CanViewFullAddress = (rosterItem as IRosterItemLocationDetails)?.CanViewFullAddress == true;
            // Blank and null parts are dropped before joining, so no stray commas appear: parts
            // "A", null, " ", "B", "C" give "A, B, C".
            Address = string.Join(", ", new[] { location?.AddressLine1, location?.AddressLine2, location?.AddressLine3, location?.TownCity, location?.PostCode }
                .Where(x => !string.IsNullOrWhiteSpace(x)));
            PhoneNumber = location?.ContactNumber;
            // Visibility follows HasContactNumber, not whether ContactNumber has text. A missing
            // location gives false.
            PhoneNumberVisibility = location?.HasContactNumber == true;
            // Set last, after an await. A null customer leaves the name null.
            WorkingCustomerName = (await _customerService.GetSelectedCustomerAsync())?.Name;
        }
    }
}
