using System.Threading.Tasks;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Messages.Popups
{
    /// <summary>
    /// Asks before a participant (or their admin rights) is removed from a thread; the
    /// participants screen removes them when it gets Confirmed back.
    /// </summary>
    public class MessageParticipantRemovePopupViewModel : MessagePopupViewModel
    {
        public MessageParticipantRemovePopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        protected override Task ConfirmAsync(INavigationParameters navigationParameters) =>
            CloseAsync(new NavigationParameters { { NavigationParameterKeys.Confirmed, true } });
    }
}
