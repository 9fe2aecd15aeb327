/*
 * Holds one session balance for a period, its duty request and projected balances as strings, and
 * a flag saying whether those two balances are shown.
 */
using System;

namespace Loop.Core.Roster.Models.Calendar
{
	public class SessionPeriodBalanceContract
	{
		public string Balance { get; set; }

		public DateTime PeriodStart { get; set; }

		public DateTime PeriodEnd { get; set; }

		public string DutyRequestBalance { get; set; }

		public string PeriodStartEnd { get; set; }

		public string ProjectedBalance { get; set; }

		public bool ShouldRequestAndProjectedBalanceBeVisible { get; set; }
	}
}
