/*
 * Stores the pay period agree popup's view model, while the connectivity, localization, device and
 * toast services go straight to BasePresenter in the order the constructor receives them.
 */
using Loop.Core.Abstractions;
using Loop.Presentation.Abstractions;
using Loop.Presentation.Services;

namespace Loop.Presentation.PayPeriodConfirmation.Popups
{
  public class PersonPayPeriodConfirmationAgreePopupPresenter : BasePresenter, IPersonPayPeriodConfirmationAgreePopupPresenter
  {
    private IPersonPayPeriodConfirmationAgreePopupViewModel _viewModel;

    public PersonPayPeriodConfirmationAgreePopupPresenter(
      IConnectivityService connectivityService,
      ILocalizationService localizationService,
      IDeviceService deviceService,
      IToastService toastService)
     : base(connectivityService, localizationService, deviceService, toastService) { }

    protected override void Setup(IViewModel vm)
    {
      // A direct cast rather than "as" makes a mismatched view model fail at once with
      // InvalidCastException instead of silently leaving _viewModel null.
      this._viewModel = (IPersonPayPeriodConfirmationAgreePopupViewModel)vm;
    }
  }
}
