/*
 * Lists the call out types and returns the one tapped. Initialize reads the list and the type
 * already chosen from the navigation parameters and flags the list entry with the same Id.
 * SelectTypeCommand passes the tapped type to CloseAsync. Unlike the rate and reason popups, this
 * one keeps no call out time, so only the type is handed back.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Roster.Models.CallOuts;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.CallOuts.Popups
{
    /// <summary>
    /// The call out types of a posting; the one tapped is handed back.
    /// </summary>
    public class CallOutTypesPopupViewModel : BasePopupViewModel, IInitialize, ICollectionViewAware
    {
        private List<CallOutType> _callOutTypes;
        private IAsyncCommand<CallOutType> _selectTypeCommand;

        public CallOutTypesPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public ICollectionViewContainer CollectionViewContainer { get; set; }

        public List<CallOutType> CallOutTypes
        {
            get => _callOutTypes;
            set => SetProperty(ref _callOutTypes, value);
        }

        /// <summary>
        /// Enabled only while CanNavigate is true; it is created once, on first read.
        /// </summary>
        public IAsyncCommand<CallOutType> SelectTypeCommand => _selectTypeCommand ??= new AsyncCommand<CallOutType>(
            type => CloseAsync(new NavigationParameters { { NavigationParameterKeys.SelectedCallOutType, type } }), _ => CanNavigate).ObservesProperty(() => CanNavigate);

        public void Initialize(INavigationParameters parameters)
        {
            var selected = parameters.GetValue<CallOutType>(NavigationParameterKeys.SelectedCallOutType);
            CallOutTypes = parameters.GetValue<List<CallOutType>>(NavigationParameterKeys.CallOutTypes) ?? new List<CallOutType>();
            foreach (var type in CallOutTypes)
            {
                // Matching is by Id, not by reference, so the earlier choice is flagged even when
                // it is a different object from the list's entry.
                type.IsSelected = type.Id == selected?.Id;
            }
        }
    }
}
