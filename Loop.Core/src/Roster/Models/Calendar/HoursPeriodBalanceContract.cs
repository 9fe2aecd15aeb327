/*
 * Holds one hours balance between PeriodStart and PeriodEnd, with the balance and a combined
 * period label as strings.
 */
using System;

namespace Loop.Core.Roster.Models.Calendar
{
	public class HoursPeriodBalanceContract
	{
		public DateTime PeriodStart { get; set; }
		
		public DateTime PeriodEnd { get; set; }
		
		public string Balance { get; set; }

		public string PeriodStartEnd { get; set; }
	}
}
