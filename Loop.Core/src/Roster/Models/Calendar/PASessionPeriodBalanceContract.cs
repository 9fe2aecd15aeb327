/*
 * Groups session period balances under an activity category name, and the constructor starts them
 * as an empty collection so items can be added straight away.
 */
using System.Collections.ObjectModel;

namespace Loop.Core.Roster.Models.Calendar
{
	public class PASessionPeriodBalanceContract
	{
		public string ActivityCategoryName { get; set; }
		public ObservableCollection<SessionPeriodBalanceContract> PASessionPeriodBalances { get; set; }

		public PASessionPeriodBalanceContract()
		{
			PASessionPeriodBalances = new ObservableCollection<SessionPeriodBalanceContract>();
		}
	}
}
