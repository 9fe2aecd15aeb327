/*
 * Describes one customer entry with flags, roles and features, and makes equality depend only on
 * Code: two instances with the same Code are equal and hash alike, whatever their other fields.
 */
using System;
using System.Collections.Generic;
using Loop.Core.Features;
using Loop.Core.Users;

namespace Loop.Core.Customers
{
	public class Customer : IEqualityComparer<Customer>, IEquatable<Customer>, ICustomer, IEquatable<ICustomer>
	{
		public int Id { get; set; }
		
		public string Name { get; set; }
		
		public string Code { get; set; }

		public string HealthRosterVersion { get; set; }
		
		public AppFeatures AppFeatures { get; set; }

		public bool IsDeleted { get; set; }

		public bool IsPremiumAdmin { get; set; }
		
		public bool IsAbuseReportTeamMember { get; set; }
		
		/// <summary>
		/// Same value as IsAbuseReportTeamMember, with no state of its own.
		/// </summary>
		public bool IsModerator => IsAbuseReportTeamMember;

		/// <summary>
		/// Matches the enum name, so Roles must hold "Admin" for UserRoles.Admin; a null Roles list
		/// gives false, and the separate Role property is not consulted.
		/// </summary>
		public bool HasRole(UserRoles role)
		{
			return Roles?.Contains(role.ToString()) ?? false;
		}

		public List<string> Roles { get; set; }
		
		public UserRoles Role { get; set; }

		public bool IsController => Roles?.Contains(UserRoles.Admin.ToString()) ?? false;

		public bool IsOptedIn { get; set; }
		
		public bool IsCloudStaffEligible { get; set; }

		public bool IsOrganisationPageAdmin { get; set; }

		public bool IsMfaEnabled { get; set; }

		public override int GetHashCode()
		{
			// A null Code hashes to 0, so all code-less customers share one bucket and also
			// compare equal.
			return Code?.GetHashCode() ?? 0;
		}
    
		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;
			if (ReferenceEquals(this, obj))
				return true;
			// Exact type check, so a derived-type instance never equals here.
			if (obj.GetType() != typeof(Customer))
				return false;
        
			return Equals((Customer) obj);
		}
    
		public bool Equals(Customer other)
		{
			return Code == other?.Code;
		}
		
		public bool Equals(ICustomer other)
		{
			var customer = other as Customer;
        
			return customer != null && Equals(customer);
		}
    
		public bool Equals(Customer x, Customer y)
		{
			return x?.Code == y?.Code;
		}
    
		public int GetHashCode(Customer obj)
		{
			return obj.Code.GetHashCode();
		}
	}
}
