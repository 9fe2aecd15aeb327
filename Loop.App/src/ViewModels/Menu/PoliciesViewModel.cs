/*
 * Loads the two documents one after the other through a single cancellation token. This happens
 * when the screen is first opened and again whenever a refresh is asked for. Each document fills
 * its own property, which raises a change for the view.
 */
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.Core.Abstractions;
using Loop.Core.Social.TermsAndPrivacy;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Menu
{
    /// <summary>
    /// The latest terms and conditions and privacy policy, loaded when the screen opens.
    /// </summary>
    public class PoliciesViewModel : BaseViewModel
    {
        private readonly ITermsAndPrivacyPolicyService _termsAndPrivacyPolicyService;
        private string _termsAndConditions;
        private string _privacyPolicy;

        public PoliciesViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            ITermsAndPrivacyPolicyService termsAndPrivacyPolicyService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _termsAndPrivacyPolicyService = termsAndPrivacyPolicyService;
            CancellationTokenManager.AddCancellationToken(nameof(LoadAsync));
            Title = localizationService.Translate("Policies");
        }

        public string TermsAndConditions
        {
            get => _termsAndConditions;
            set => SetProperty(ref _termsAndConditions, value);
        }

        public string PrivacyPolicy
        {
            get => _privacyPolicy;
            set => SetProperty(ref _privacyPolicy, value);
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            // Only a new navigation loads; coming back to this screen from another keeps the texts
            // already shown.
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                await LoadAsync();
            }
        }

        protected override async Task RefreshAsync()
        {
            // IsRefreshing marks the refresh itself, while LoadAsync also sets IsBusy around the
            // requests.
            IsRefreshing = true;
            await LoadAsync();
            IsRefreshing = false;
        }

        private async Task LoadAsync()
        {
            IsBusy = true;
            // Both requests share the LoadAsync token, and the privacy policy is asked for only
            // after the terms have arrived.
            var token = GetCancellationToken(nameof(LoadAsync));
            TermsAndConditions = await _termsAndPrivacyPolicyService.GetLatestTermsAndConditionsAsync(token);
            PrivacyPolicy = await _termsAndPrivacyPolicyService.GetLatestPrivacyPolicyAsync(token);
            IsBusy = false;
        }
    }
}
