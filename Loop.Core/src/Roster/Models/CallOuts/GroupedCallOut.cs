/*
 * Builds a list of call-outs labelled with date and week text for grouped display.
 */
using System.Collections.Generic;

namespace Loop.Core.Roster.Models.CallOuts {
	public class GroupedCallOut : List<CallOut> {
		public string Date { get; set; }
		public string Week { get; set; }

		/// <summary>
		/// The base constructor copies the given call-outs into the list, and a null sequence
		/// throws.
		/// </summary>
		public GroupedCallOut(string date, string week, IEnumerable<CallOut> callOuts) : base(callOuts)
		{
			Date = date;
			Week = week;
		}
	}
}
