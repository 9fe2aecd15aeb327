/*
 * Shows a title and an explanatory text, both read from the navigation parameters on arrival.
 */
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Groups.Popups
{
    /// <summary>
    /// Explains something about groups: a title and the text.
    /// </summary>
    public class GroupInfoPopupViewModel : BasePopupViewModel
    {
        private string _title;
        private string _viewableInfo;

        public GroupInfoPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public string ViewableInfo
        {
            get => _viewableInfo;
            set => SetProperty(ref _viewableInfo, value);
        }

        /// <summary>
        /// Both values are read on every arrival, and the base OnNavigatedTo is not called here.
        /// </summary>
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            Title = parameters.GetValue<string>(NavigationParameterKeys.Title);
            ViewableInfo = parameters.GetValue<string>(NavigationParameterKeys.ViewableInfo);
        }
    }
}
