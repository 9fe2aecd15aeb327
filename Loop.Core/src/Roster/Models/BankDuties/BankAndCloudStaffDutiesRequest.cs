/*
 * Carries the inputs for one paged search of bank and cloud-staff duties: customer codes, grades
 * and grade types, a person, a date window from From to To, page position, titles and filter
 * settings. It has no behaviour of its own.
 */
using System;
using System.Collections.Generic;
using Loop.Core.Roster.Models.Grades;

namespace Loop.Core.Roster.Models.BankDuties
{
	public class BankAndCloudStaffDutiesRequest
	{
		public List<string> CustomerCodes { get; set; }
		public List<Grade> Grades { get; set; }
		public List<GradeType> GradeTypes { get; set; }
		public bool IsOptedIn { get; set; }
		public string PersonId { get; set; }
		public DateTime From { get; set; }
		public DateTime To { get; set; }
		public int PageNumber { get; set; }
		public int Size { get; set; }
		/// <summary>
		/// Bank and cloud-staff duties each have their own skip count, so the two sources can be
		/// offset by different amounts.
		/// </summary>
		public int BankDutiesToSkip { get; set; }
		public int CloudStaffDutiesToSkip { get; set; }
		public bool CanBookLocalCloudStaffDuties { get; set; }
		public IEnumerable<string> Titles { get; set; }
		public BankDutyFilterSettings FilterSettings { get; set; }
	}
}
