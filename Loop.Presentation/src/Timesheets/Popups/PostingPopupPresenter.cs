/*
 * Presenter for the postings popup; construction only forwards services to BasePresenter, and the
 * typed view model becomes available once Setup has run.
 */
using Loop.Core.Abstractions;
using Loop.Presentation.Abstractions;
using Loop.Presentation.Services;

namespace Loop.Presentation.Timesheets.Popups
{
	public class PostingPopupPresenter : BasePresenter, IPostingPopupPresenter
	{
		/// <summary>
		/// Stays null until Setup assigns it.
		/// </summary>
		private IPostingsPopupViewModel _viewModel;

		public PostingPopupPresenter(IConnectivityService connectivityService,
			ILocalizationService localizationService,
			IDeviceService deviceService,
			IToastService toastService) : base(connectivityService, localizationService, deviceService,
			toastService)
		{
		}

		protected override void Setup(IViewModel vm)
		{
			_viewModel = (IPostingsPopupViewModel) vm;
		}
	}
}
