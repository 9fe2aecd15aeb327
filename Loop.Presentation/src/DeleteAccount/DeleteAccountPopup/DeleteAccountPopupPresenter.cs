/*
 * Holds the delete-account popup's view model for this presenter, which adds nothing beyond
 * BasePresenter except forwarding its four injected services to the base constructor.
 */
using Loop.Core.Abstractions;
using Loop.Presentation.Abstractions;
using Loop.Presentation.Services;

namespace Loop.Presentation.DeleteAccount.DeleteAccountPopup
{
  public class DeleteAccountPopupPresenter : BasePresenter, IDeleteAccountPopupPresenter
  {
    private IDeleteAccountPopupViewModel _viewModel;

    public DeleteAccountPopupPresenter(
      IConnectivityService connectivityService,
      ILocalizationService localizationService,
      IDeviceService deviceService,
      IToastService toastService)
     : base(connectivityService, localizationService, deviceService, toastService) { }

    protected override void Setup(IViewModel vm)
    {
      // The explicit cast throws InvalidCastException if vm implements a different view model
      // interface, while a null vm is stored as null.
      this._viewModel = (IDeleteAccountPopupViewModel)vm;
    }
  }
}
