/*
 * Holds one overtime or breakdown line, with rate, reason, times and duration kept as strings and
 * set through SetProperty. The applicability name, index, slice, breakdown type and manual flag
 * are plain properties. Clone gives a shallow copy, so a line can be edited apart from the
 * original.
 */
using Loop.Core.Roster.Dto;
using Loop.Framework.Core.Mvvm;
using System;

namespace Loop.Core.Roster.Models.Common
{
	public class OvertimeModel : ObservableObject, ICloneable
	{
		private string _rateId;
		private string _reasonId;
		private string _rate;
		private string _duration;
		private string _durationString;
		private string _description;
		private string _start;
		private string _end;
		private string _reasonName;
		private string _applicabilityType;
		private bool _isDeleted;
		
		public string RateId { get => _rateId; set => SetProperty(ref _rateId, value); }
		
		public string ReasonId { get => _reasonId; set => SetProperty(ref _reasonId, value); }
		
		public string Rate
		{
			get => _rate;
			set => SetProperty(ref _rate, value);
		}

		public string Duration
		{
			get => _duration;
			set => SetProperty(ref _duration, value);
		}

		public string DurationString
		{
			get => _durationString;
			set => SetProperty(ref _durationString, value);
		}

		public string Description
		{
			get => _description;
			set => SetProperty(ref _description, value);
		}

		public string Start
		{
			get => _start;
			set => SetProperty(ref _start, value);
		}

		public string End
		{
			get => _end;
			set => SetProperty(ref _end, value);
		}

		public string ReasonName
		{
			get => _reasonName;
			set => SetProperty(ref _reasonName, value);
		}

		public string ApplicabilityType 
		{
			get => _applicabilityType;
			set => SetProperty(ref _applicabilityType, value);
		}

		public bool IsDeleted
		{
			get => _isDeleted;
			set => SetProperty(ref _isDeleted, value);
		}
		public string ApplicabilityTypeName { get; set; }
		
		/// <summary>
		/// Defaults to -1 rather than 0 until a caller assigns an index.
		/// </summary>
		public int Index { get; set; } = -1;
		
		public MultipartShiftSliceDto MultipartShiftSlice { get; set; }
		
		public string TimesheetEntryBreakdownType { get; set; }
		
		public bool? ManuallyEntered { get; set; }
		
		/// <summary>
		/// MemberwiseClone copies every field as is, so the clone shares the same
		/// MultipartShiftSlice object with the original, and a change to that slice through one is
		/// seen through the other. The string fields can be replaced independently.
		/// </summary>
		public object Clone()
		{
			return MemberwiseClone();
		}
	}
}
