/*
 * Shows one message from a list of cloud staff opt-in messages, picked by an index passed along
 * with the list.
 */
using System.Collections.Generic;
using System.Linq;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.CloudStaff
{
    /// <summary>
    /// One of the cloud staff opt-in messages: the one at the index given, of the messages given.
    /// </summary>
    public class CloudStaffOptInMessageViewModel : BaseViewModel, IInitialize
    {
        private string _message;

        public CloudStaffOptInMessageViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
        }

        public string Message
        {
            get => _message;
            set => SetProperty(ref _message, value);
        }

        public void Initialize(INavigationParameters parameters)
        {
            // Copied to a list so it can be counted and indexed, whatever kind of enumerable was
            // passed.
            var messages = parameters.GetValue<IEnumerable<string>>(NavigationParameterKeys.CloudStaffOptInMessages)?.ToList();
            var index = parameters.GetValue<int>(NavigationParameterKeys.CloudStaffOptInMessageIndex);
            // The index must fall inside the list: with three messages, index 2 gives the third
            // one, while index 3 or -1 gives null, as does a missing list, so an out-of-range
            // index cannot throw.
            Message = messages != null && index >= 0 && index < messages.Count ? messages[index] : null;
        }
    }
}
