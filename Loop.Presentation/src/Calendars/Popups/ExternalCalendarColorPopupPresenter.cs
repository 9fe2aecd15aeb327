/*
 * Presenter for the external calendar color popup that forwards its connectivity, localization,
 * device and toast services to BasePresenter and stores the view model received in Setup under its
 * popup-specific interface.
 */
using Loop.Core.Abstractions;
using Loop.Presentation.Abstractions;
using Loop.Presentation.Services;

namespace Loop.Presentation.Calendars.Popups;

public class ExternalCalendarColorPopupPresenter : BasePresenter, IExternalCalendarColorPopupPresenter
{
    private IExternalCalendarColorPopupViewModel _viewModel;


    public ExternalCalendarColorPopupPresenter(IConnectivityService connectivityService, ILocalizationService localizationService, IDeviceService deviceService, IToastService toastService) : base(connectivityService, localizationService, deviceService, toastService)
    {
    }

    protected override void Setup(IViewModel vm)
    {
        // A view model of any other type makes this cast throw InvalidCastException, while a null
        // vm passes the cast and is stored as null.
        _viewModel = (IExternalCalendarColorPopupViewModel)vm;
    }
}
