/*
 * Presenter for the timesheets action popup; beyond BasePresenter it only stores its typed view
 * model when Setup is called.
 */
using Loop.Core.Abstractions;
using Loop.Presentation.Abstractions;
using Loop.Presentation.Services;

namespace Loop.Presentation.Timesheets.Popups
{
	public class TimesheetsActionPopupPresenter : BasePresenter, ITimesheetsActionPopupPresenter
	{
		/// <summary>
		/// Holds the view model cast in Setup; null before that call.
		/// </summary>
		private ITimesheetsActionPopupViewModel _viewModel;

		public TimesheetsActionPopupPresenter(IConnectivityService connectivityService,
			ILocalizationService localizationService,
			IDeviceService deviceService,
			IToastService toastService) : base(connectivityService, localizationService, deviceService,
			toastService)
		{
		}

		protected override void Setup(IViewModel vm)
		{
			_viewModel = (ITimesheetsActionPopupViewModel) vm;
		}
	}
}
