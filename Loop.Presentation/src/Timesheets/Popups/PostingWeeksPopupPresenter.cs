/*
 * Presenter for the posting weeks popup, built from the same four services as its base class and
 * bound to its view model through Setup.
 */
using Loop.Core.Abstractions;
using Loop.Presentation.Abstractions;
using Loop.Presentation.Services;

namespace Loop.Presentation.Timesheets.Popups
{
	public class PostingWeeksPopupPresenter : BasePresenter, IPostingWeeksPopupPresenter
	{
		private IPostingWeeksPopupViewModel _viewModel;

		public PostingWeeksPopupPresenter(IConnectivityService connectivityService,
			ILocalizationService localizationService,
			IDeviceService deviceService,
			IToastService toastService) : base(connectivityService, localizationService, deviceService,
			toastService)
		{
		}

		protected override void Setup(IViewModel vm)
		{
			// A mismatched view model type fails at this cast with InvalidCastException.
			_viewModel = (IPostingWeeksPopupViewModel) vm;
		}
	}
}
