using Loop.Framework.Core.Mvvm;
using System;

namespace Loop.Core.Roster.Models.Common
{
	/// <summary>
	/// Only Duration raises change notification; StartTime and EndTime are nullable.
	/// </summary>
	public class RestPeriod : ObservableObject
	{
		private string _duration;
		public DateTime? StartTime { get; set; }

		public DateTime? EndTime { get; set; }

		public string Duration
		{
			get => _duration;
			set => SetProperty(ref _duration, value);
		}
	}
}
