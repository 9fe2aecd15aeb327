/*
 * Wraps the per-grade norm period balances in an ObservableCollection, so adding or removing items
 * raises change notifications.
 */
using System.Collections.ObjectModel;

namespace Loop.Core.Roster.Models.Calendar
{
	public class NormPeriodBalancesContract
	{
		public ObservableCollection<NormPeriodBalanceContract> PersonHoursPeriodBalances { get; set; }
	}
}
