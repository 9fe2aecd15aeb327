/*
 * Keeps a typed reference to the month-selection popup's view model; the constructor only forwards
 * its services to BasePresenter, so the cast in Setup is this class's only logic.
 */
using Loop.Core.Abstractions;
using Loop.Presentation.Abstractions;
using Loop.Presentation.Services;

namespace Loop.Presentation.PayPeriodConfirmation.Popups
{
  public class SelectMonthForHistoricalPayPeriodConfirmationsPopupPresenter : BasePresenter, ISelectMonthForHistoricalPayPeriodConfirmationsPopupPresenter
  {
    /// <summary>
    /// Assigned only in Setup, so it stays null until Setup runs.
    /// </summary>
    private ISelectMonthForHistoricalPayPeriodConfirmationsPopupViewModel _viewModel;

    public SelectMonthForHistoricalPayPeriodConfirmationsPopupPresenter(
      IConnectivityService connectivityService,
      ILocalizationService localizationService,
      IDeviceService deviceService,
      IToastService toastService)
     : base(connectivityService, localizationService, deviceService, toastService) { }

    protected override void Setup(IViewModel vm)
    {
      this._viewModel = (ISelectMonthForHistoricalPayPeriodConfirmationsPopupViewModel)vm;
    }
  }
}
