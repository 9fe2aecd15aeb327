/*
 * Shows the sort options received on navigation and hands the tapped one back to the caller by
 * closing the popup. OnNavigatedTo fills SortOptions from the SortOptions parameter, and
 * SelectOptionCommand closes the popup with that option's label.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Social.Dto;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Photos.Popups
{
    /// <summary>
    /// The ways an image collection can be sorted; the chosen option's label goes back as ItemId.
    /// </summary>
    public class SortImagePopupViewModel : BasePopupViewModel
    {
        private List<SortOption> _sortOptions = new List<SortOption>();
        private IAsyncCommand<SortOption> _selectOptionCommand;

        public SortImagePopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public List<SortOption> SortOptions
        {
            get => _sortOptions;
            set => SetProperty(ref _sortOptions, value);
        }

        /// <summary>
        /// Created on first read and then reused, so every binding gets the same instance.
        /// ObservesProperty re-runs its CanExecute whenever CanNavigate changes, so the command is
        /// enabled only while CanNavigate is true.
        /// </summary>
        public IAsyncCommand<SortOption> SelectOptionCommand => _selectOptionCommand ??= new AsyncCommand<SortOption>(
            option => CloseAsync(new NavigationParameters { { NavigationParameterKeys.ItemId, option.Label } }),
            _ => CanNavigate).ObservesProperty(() => CanNavigate);

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            // A missing parameter gives an empty list rather than null, so the bound list always
            // has a collection.
            SortOptions = parameters.GetValue<List<SortOption>>(NavigationParameterKeys.SortOptions) ?? new List<SortOption>();
        }
    }
}
