/*
 * Pairs a grade name with its list of per-period hours balances.
 */
using System.Collections.Generic;

namespace Loop.Core.Roster.Models.Calendar
{
	public class NormPeriodBalanceContract
	{
		public string GradeName { get; set; }

		public List<HoursPeriodBalanceContract> HoursPeriodBalances { get; set; }
	}
}
