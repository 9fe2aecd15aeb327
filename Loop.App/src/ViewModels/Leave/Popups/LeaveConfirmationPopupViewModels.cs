/*
 * Backs four popups of the leave flow that either show what they are given or confirm a choice.
 * The three that show something read it from the navigation parameters in OnNavigatedTo. The two
 * confirmations close through CloseAsync with a value under a key that the calling page reads on
 * its back navigation.
 */
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Roster.Models.Leave;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Leave.Popups
{
    /// <summary>
    /// Asks before leaving a leave request with something entered; yes hands back
    /// ConfirmExitRequestLeave.
    /// </summary>
    public class ConfirmExitRequestLeavePopupViewModel : BasePopupViewModel
    {
        public ConfirmExitRequestLeavePopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        protected override Task ConfirmAsync(INavigationParameters navigationParameters)
        {
            // Only the yes path sends the flag, so the caller sees the key set to true only after
            // confirmation.
            return CloseAsync(new NavigationParameters { { NavigationParameterKeys.ConfirmExitRequestLeave, true } });
        }
    }

    /// <summary>
    /// Asks before taking an episode (LeaveEntitlementEpisode) back; yes hands it back
    /// (LeaveEntitlementEpisode).
    /// </summary>
    public class ConfirmRemoveEpisodePopupViewModel : BasePopupViewModel
    {
        private LeaveEntitlementEpisodeModel _episode;

        public ConfirmRemoveEpisodePopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public LeaveEntitlementEpisodeModel Episode
        {
            get => _episode;
            set => SetProperty(ref _episode, value);
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // The episode is held only so it can be returned unchanged on confirmation.
            Episode = parameters.GetValue<LeaveEntitlementEpisodeModel>(NavigationParameterKeys.LeaveEntitlementEpisode);
        }

        protected override Task ConfirmAsync(INavigationParameters navigationParameters)
        {
            // LeaveEntitlementDetailsViewModel treats an episode under this key on back navigation
            // as a confirmed removal.
            return CloseAsync(new NavigationParameters { { NavigationParameterKeys.LeaveEntitlementEpisode, Episode } });
        }
    }

    /// <summary>
    /// The rules an episode (LeaveEntitlementEpisode) breaks, a message each.
    /// </summary>
    public class LeaveEpisodeWarningsPopupViewModel : BasePopupViewModel
    {
        /// <summary>
        /// Starts as an empty array so the list has something to bind to before any navigation.
        /// </summary>
        private string[] _warnings = new string[0];

        public LeaveEpisodeWarningsPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public string[] Warnings
        {
            get => _warnings;
            set => SetProperty(ref _warnings, value);
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            var episode = parameters.GetValue<LeaveEntitlementEpisodeModel>(NavigationParameterKeys.LeaveEntitlementEpisode);
            // Null breakages and breakages with null message lists are skipped, and the rest are
            // flattened in order; for example, breakages with [a, b] and [c] give [a, b, c]. With
            // no episode or no breakages the result is an empty array.
            Warnings = episode?.RuleBreakages?.Where(x => x?.Messages != null).SelectMany(x => x.Messages).ToArray() ?? new string[0];
        }
    }

    /// <summary>
    /// The leave was not requested, with the server's reason (Message).
    /// </summary>
    public class RequestLeaveFailedPopupViewModel : BasePopupViewModel
    {
        private string _message;

        public RequestLeaveFailedPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public string Message
        {
            get => _message;
            set => SetProperty(ref _message, value);
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // The message is shown as it was passed, without translation here.
            Message = parameters.GetValue<string>(NavigationParameterKeys.Message);
        }
    }
}
