/*
 * Holds a net hours balance with its contract grade, posting units and balance date, all as
 * strings.
 */
namespace Loop.Core.Roster.Models.Calendar
{
	public class NetHoursBalanceContract
	{
		public string Balance { get; set; }

		public string ContractGradeName { get; set; }

		public string PostingOrgUnitNames { get; set; }

		public string BalanceDate { get; set; }
	}
}
