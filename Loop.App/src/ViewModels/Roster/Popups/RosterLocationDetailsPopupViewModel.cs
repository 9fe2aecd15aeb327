/*
 * Builds one block of text from the LocationDetails received on navigation, for the popup to
 * display.
 */
using System;
using System.Linq;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Roster.Models.Location;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Roster.Popups
{
    /// <summary>
    /// Shows a location's details (RosterLocationDetails): its name, address and contact, a line
    /// each, leaving out what it does not have.
    /// </summary>
    public class RosterLocationDetailsPopupViewModel : BasePopupViewModel
    {
        private string _details;

        public RosterLocationDetailsPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public string Details
        {
            get => _details;
            set => SetProperty(ref _details, value);
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters.TryGetValue(NavigationParameterKeys.RosterLocationDetails, out LocationDetails details) && details != null)
            {
                // The array order is the display order: name, site, three address lines, town,
                // post code, contact person, contact number.
                var lines = new[]
                {
                    details.LocationName, details.Site, details.AddressLine1, details.AddressLine2, details.AddressLine3,
                    details.TownCity, details.PostCode, details.ContactPerson, details.ContactNumber
                };
                // Null, empty and whitespace-only entries are dropped. For example, if only
                // LocationName, TownCity and ContactNumber are set, Details is those three lines.
                // If no details were passed, Details keeps its previous value.
                Details = string.Join(Environment.NewLine, lines.Where(line => !string.IsNullOrWhiteSpace(line)));
            }
        }
    }
}
