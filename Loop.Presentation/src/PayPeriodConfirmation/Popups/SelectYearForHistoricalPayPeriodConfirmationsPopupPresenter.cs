/*
 * Presenter for the year-selection popup: it hands its four services to BasePresenter and, when
 * Setup runs, casts the given view model to the year-selection interface and keeps it.
 */
using Loop.Core.Abstractions;
using Loop.Presentation.Abstractions;
using Loop.Presentation.Services;

namespace Loop.Presentation.PayPeriodConfirmation.Popups
{
  public class SelectYearForHistoricalPayPeriodConfirmationsPopupPresenter : BasePresenter, ISelectYearForHistoricalPayPeriodConfirmationsPopupPresenter
  {
    /// <summary>
    /// Null until Setup runs, and Setup is the only place this class assigns it.
    /// </summary>
    private ISelectYearForHistoricalPayPeriodConfirmationsPopupViewModel _viewModel;

    /// <summary>
    /// Keeps no service itself; all four go straight to BasePresenter.
    /// </summary>
    public SelectYearForHistoricalPayPeriodConfirmationsPopupPresenter(
      IConnectivityService connectivityService,
      ILocalizationService localizationService,
      IDeviceService deviceService,
      IToastService toastService)
     : base(connectivityService, localizationService, deviceService, toastService) { }

    /// <summary>
    /// Throws InvalidCastException unless vm implements the year-selection view model interface. A
    /// null vm passes, leaving _viewModel null.
    /// </summary>
    protected override void Setup(IViewModel vm)
    {
      this._viewModel = (ISelectYearForHistoricalPayPeriodConfirmationsPopupViewModel)vm;
    }
  }
}
