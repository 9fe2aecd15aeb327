/*
 * Presenter for editing timesheet unavailability that passes its four services to BasePresenter
 * and keeps the view model given to Setup.
 */
using Loop.Core.Abstractions;
using Loop.Presentation.Abstractions;
using Loop.Presentation.Services;

namespace Loop.Presentation.Timesheets.EditTimesheetUnavailability
{
	public class EditTimesheetUnavailabilityPresenter : BasePresenter, IEditTimesheetUnavailabilityPresenter
	{
		private IEditTimesheetUnavailabilityViewModel _viewModel;
		public EditTimesheetUnavailabilityPresenter(IConnectivityService connectivityService, ILocalizationService localizationService, IDeviceService deviceService, IToastService toastService) : base(connectivityService, localizationService, deviceService, toastService)
		{
		}

		protected override void Setup(IViewModel vm)
		{
			// Direct cast: a view model lacking this interface throws InvalidCastException here
			// rather than leaving the field null.
			_viewModel = (IEditTimesheetUnavailabilityViewModel)vm;
		}
	}
}
