/*
 * Describes one selectable call-out rate, identified by ID and Code, with an observable selection
 * state.
 */
using Loop.Framework.Core.Mvvm;

namespace Loop.Core.Roster.Models.CallOuts
{
	public class CallOutRate : ObservableObject
	{
		private bool _isSelected;
        private string _title;

		public int ID { get; set; }
		
		public bool IsDefault { get; set; }
		
		public string Code { get; set; }
		
		public string Description { get; set; }

        public bool IsSelected { get => _isSelected; set => SetProperty(ref _isSelected, value); }

		/// <summary>
		/// Title falls back to Code on first read and keeps that copy, so changing Code afterwards
		/// does not change Title.
		/// </summary>
		public string Title { get => _title ?? (_title = Code); set => SetProperty(ref _title, value); }
	}
}
