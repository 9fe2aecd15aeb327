/*
 * Holds a location's address and contact details for display. PostCode, TownCity, Site,
 * ContactPerson and ContactNumber each set a flag in their setter, true when the text has a
 * non-whitespace character. LocationName and AddressLine1 to AddressLine3 have no flags.
 */
using Loop.Framework.Core.Mvvm;

namespace Loop.Core.Roster.Models.Location
{
	public class LocationDetails : ObservableObject
	{
		#region Properties

		/// <summary>
		/// CanViewTownCity and CanViewPostCode have public setters, but the next TownCity or
		/// PostCode assignment overwrites them. To force a flag, set it after the value.
		/// </summary>
		private bool _canViewTownCity;
		public bool CanViewTownCity
		{
			get => _canViewTownCity;
			set => SetProperty(ref _canViewTownCity, value);
		}

		private bool _canViewPostCode;
		public bool CanViewPostCode
		{
			get => _canViewPostCode;
			set => SetProperty(ref _canViewPostCode, value);
		}

		private string _locationName;
		public string LocationName
		{
			get => _locationName;
			set => SetProperty(ref _locationName, value);
		}

		private string _addressLine1;
		public string AddressLine1
		{
			get => _addressLine1;
			set => SetProperty(ref _addressLine1, value);
		}

		private string _addressLine2;
		public string AddressLine2
		{
			get => _addressLine2;
			set => SetProperty(ref _addressLine2, value);
		}

		private string _addressLine3;
		public string AddressLine3
		{
			get => _addressLine3;
			set => SetProperty(ref _addressLine3, value);
		}

		private string _postCode;
		public string PostCode
		{
			get => _postCode;
			set
			{
				SetProperty(ref _postCode, value);
				// The flag is recomputed on every assignment. "AB1 2CD" gives true, while null, ""
				// or "   " give false.
				CanViewPostCode = !string.IsNullOrWhiteSpace(_postCode);
			}
		}

		private string _townCity;
		public string TownCity
		{
			get => _townCity;
			set
			{
				SetProperty(ref _townCity, value);
				CanViewTownCity = !string.IsNullOrWhiteSpace(_townCity);
			}
		}

		private string _site;
		public string Site
		{
			get => _site;
			set
			{
				SetProperty(ref _site, value);
				// HasSite follows the same rule: a site given only as spaces counts as absent.
				HasSite = !string.IsNullOrWhiteSpace(_site);
			}
		}

		private bool _hasSite;
		public bool HasSite
		{
			get => _hasSite;
			set => SetProperty(ref _hasSite, value);
		}

		private string _contactPerson;
		public string ContactPerson
		{
			get => _contactPerson;
			set
			{
				SetProperty(ref _contactPerson, value);
				HasContactPerson = !string.IsNullOrWhiteSpace(_contactPerson);
			}
		}

		private bool _hasContactPerson;
		public bool HasContactPerson
		{
			get => _hasContactPerson;
			set => SetProperty(ref _hasContactPerson, value);
		}

		private string _contactNumber;
		public string ContactNumber
		{
			get => _contactNumber;
			set
			{
				SetProperty(ref _contactNumber, value);
				// A number given only as whitespace leaves HasContactNumber false, even though the
				// raw text is kept in ContactNumber.
				HasContactNumber = !string.IsNullOrWhiteSpace(_contactNumber);
			}
		}

		private bool _hasContactNumber;
		public bool HasContactNumber
		{
			get => _hasContactNumber;
			set => SetProperty(ref _hasContactNumber, value);
		}

		#endregion
	}
}
