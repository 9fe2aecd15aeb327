using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.CloudStaff
{
    /// <summary>
    /// Offers cloud staff to a user who may join it, after signing in or from the menu. Learn more
    /// opens the terms; no thanks goes on to the app (or back to the menu).
    /// </summary>
    public class CloudStaffOptInViewModel : BaseViewModel
    {
        private readonly ILoginHandler _loginHandler;
        private INavigationParameters _parameters = new NavigationParameters();
        private IAsyncCommand _confirmCommand;
        private IAsyncCommand _cancelCommand;

        public CloudStaffOptInViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            ILoginHandler loginHandler)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _loginHandler = loginHandler;
        }

        public IAsyncCommand ConfirmCommand => _confirmCommand ??= new AsyncCommand(
            () => NavigateAsync(NavigationRoutes.CloudStaffTermsAndConditions, CloudStaffFlow.Pass(_parameters)), () => CanNavigate).ObservesProperty(() => CanNavigate);

        public IAsyncCommand CancelCommand => _cancelCommand ??= new AsyncCommand(
            () => CloudStaffFlow.LeaveAsync(NavigationService, _loginHandler, _parameters), () => CanNavigate).ObservesProperty(() => CanNavigate);

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                _parameters = parameters;
            }
        }
    }

    /// <summary>
    /// The cloud staff screens are opened after signing in (with the sign-in notification) or from
    /// the menu (CloudStaffMenuOptIn); leaving them goes on to the app, or back to the menu.
    /// </summary>
    internal static class CloudStaffFlow
    {
        public static NavigationParameters Pass(INavigationParameters parameters)
        {
            var passed = new NavigationParameters();
            if (parameters.ContainsKey(NavigationParameterKeys.Notification))
            {
                passed.Add(NavigationParameterKeys.Notification, parameters.GetValue<object>(NavigationParameterKeys.Notification));
            }

            if (parameters.GetValue<bool>(NavigationParameterKeys.CloudStaffMenuOptIn))
            {
                passed.Add(NavigationParameterKeys.CloudStaffMenuOptIn, true);
            }

            return passed;
        }

        public static Task LeaveAsync(INavigationService navigationService, ILoginHandler loginHandler, INavigationParameters parameters)
        {
            return parameters.GetValue<bool>(NavigationParameterKeys.CloudStaffMenuOptIn)
                ? navigationService.GoBackToRootAsync(new NavigationParameters { { NavigationParameterKeys.NeedsRefresh, true } })
                : loginHandler.LoginAsync(parameters.GetValue<object>(NavigationParameterKeys.Notification));
        }
    }
}
