/*
 * Displays a page's name, whether the user is its admin, and the organisation names it belongs to.
 * All three come from the navigation parameters.
 */
using System.Collections.Generic;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Pages.Popups
{
    /// <summary>
    /// About a page: its name, whether the user is its admin, and the organisations it belongs to.
    /// </summary>
    public class PageNewsfeedInfoPopupViewModel : BasePopupViewModel
    {
        private string _title;
        private bool _isAdmin;
        private List<string> _trusts = new List<string>();

        public PageNewsfeedInfoPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public bool IsAdmin
        {
            get => _isAdmin;
            set => SetProperty(ref _isAdmin, value);
        }

        public List<string> Trusts
        {
            get => _trusts;
            set => SetProperty(ref _trusts, value);
        }

        /// <summary>
        /// Reads the values on every arrival, not only on a new navigation, so they are overwritten
        /// each time.
        /// </summary>
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            Title = parameters.GetValue<string>(NavigationParameterKeys.Title);
            IsAdmin = parameters.GetValue<bool>(NavigationParameterKeys.IsAdmin);
            // Falls back to an empty list when no organisation list was passed, so the bound list
            // is never null.
            Trusts = parameters.GetValue<List<string>>(NavigationParameterKeys.Trusts) ?? new List<string>();
        }
    }
}
