namespace Loop.Presentation.Timesheets.EditTimesheetDuty
{
    using Loop.Core.Abstractions;
    using Loop.Presentation.Abstractions;
    using Loop.Presentation.Services;

    /// <summary>
    /// The edittimesheetduty presenter.
    /// </summary>
    public class EditTimesheetDutyPresenter : BasePresenter, IEditTimesheetDutyPresenter
    {
        /// <summary>
        /// Null until Setup runs, so members that use it must not run before the screen is set up.
        /// </summary>
        private IEditTimesheetDutyViewModel _viewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="EditTimesheetDutyPresenter"/> class.
        /// </summary>
        /// <param name="connectivityService">Setup parameter. This value cannot be null.</param>
        /// <param name="localizationService">Setup parameter. This value cannot be null.</param>
        /// <param name="deviceService">Setup parameter. This value cannot be null.</param>
        /// <param name="toastService">Setup parameter. This value cannot be null.</param>
        /// <exception cref="System.ArgumentNullException"> connectivityService or
        /// localizationService or deviceService or toastService is null.
        /// </exception>
        public EditTimesheetDutyPresenter(IConnectivityService connectivityService, 
            ILocalizationService localizationService, IDeviceService deviceService, 
            IToastService toastService) : base(connectivityService, localizationService, 
            deviceService, toastService)
        {
        }

        /// <summary>
        /// Raises the 'setup' with the specified view model.
        /// </summary>
        /// <param name="vm">View model instance.</param>
        protected override void Setup(IViewModel vm)
        {
            // A direct cast throws InvalidCastException if vm is not an
            // IEditTimesheetDutyViewModel. A null vm does not throw here and leaves the field
            // null. Each call replaces any model stored earlier.
            _viewModel = (IEditTimesheetDutyViewModel)vm;
        }
    }
}
