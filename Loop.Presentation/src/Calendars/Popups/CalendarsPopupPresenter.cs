/*
 * Presenter for the calendars popup that hands its four services to BasePresenter and keeps the
 * view model given to Setup under its popup-specific interface.
 */
using Loop.Core.Abstractions;
using Loop.Presentation.Abstractions;
using Loop.Presentation.Services;

namespace Loop.Presentation.Calendars.Popups;

public class CalendarsPopupPresenter : BasePresenter, ICalendarsPopupPresenter
{
    private ICalendarsPopupViewModel _viewModel;


    public CalendarsPopupPresenter(IConnectivityService connectivityService, ILocalizationService localizationService, IDeviceService deviceService, IToastService toastService) : base(connectivityService, localizationService, deviceService, toastService)
    {
    }

    protected override void Setup(IViewModel vm)
    {
        // The explicit cast throws InvalidCastException if vm is not an ICalendarsPopupViewModel.
        _viewModel = (ICalendarsPopupViewModel)vm;
    }
}
