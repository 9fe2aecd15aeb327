/*
 * Warns about a survey being filled and adds no behaviour of its own: it hands both services to
 * MessagePopupViewModel, which does all the work.
 */
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Messages.Popups
{
    /// <summary>
    /// A warning about a survey being filled.
    /// </summary>
    public class SurveyWarningPopupViewModel : MessagePopupViewModel
    {
        public SurveyWarningPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }
    }
}
