using Loop.Core.Abstractions;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Loop.Presentation.Abstractions
{
    /// <summary>
    /// A popup that lists the items arriving under one navigation key and returns the item picked
    /// through its navigator: the rates and reasons of overtime and allowances, the historical
    /// months and years of pay period confirmations.
    /// </summary>
    public abstract class ListPopupViewModel<TItem> : BasePopupViewModel
    {
        private readonly string _itemsKey;
        private List<TItem> _items;
        private IAsyncCommand _cancelCommand;
        private IAsyncCommand<TItem> _selectCommand;

        protected ListPopupViewModel(ICancellationTokenManager cancellationTokenManager, string itemsKey) : base(cancellationTokenManager)
        {
            _itemsKey = itemsKey;
        }

        public IAsyncCommand CancelCommand => _cancelCommand ??= new AsyncCommand(Cancel);

        protected IAsyncCommand<TItem> SelectCommand => _selectCommand ??= new AsyncCommand<TItem>(Select);

        /// <summary>
        /// The list the page shows under the subclass's own property name.
        /// </summary>
        protected List<TItem> Items
        {
            get => _items;
            set => SetProperty(ref _items, value, ItemsPropertyName);
        }

        protected abstract string ItemsPropertyName { get; }

        protected abstract IBaseNavigator PopupNavigator { get; }

        protected abstract Task NavigateBack(TItem item);

        /// <summary>
        /// The list is replaced only when the parameter is present, otherwise the previous list
        /// stays.
        /// </summary>
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters.TryGetValue(_itemsKey, out List<TItem> items))
            {
                Items = items;
            }
        }

        /// <summary>
        /// CanNavigate is cleared during the navigation to block a second selection; IsBusy stays
        /// true afterwards.
        /// </summary>
        private async Task Select(TItem item)
        {
            CanNavigate = false;
            IsBusy = true;

            await NavigateBack(item);

            CanNavigate = true;
        }

        private async Task Cancel()
        {
            CanNavigate = false;
            IsBusy = true;

            await PopupNavigator.GoBack().ConfigureAwait(false);

            CanNavigate = true;
        }
    }
}
