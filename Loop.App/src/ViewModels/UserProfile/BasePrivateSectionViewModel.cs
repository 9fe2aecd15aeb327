/*
 * GetItemsAsync gets the selected organisation and calls the subclass's LoadAsync with it. It puts
 * the result into the shared Items collection and sets IsBusy and IsEmpty around the load.
 * Postings come from their own service call. Skills and work contracts both go through
 * GetPrivateSectionAsync, which fetches the user details and keeps only their private part. Every
 * load uses the cancellation token named after GetItemsAsync. Each subclass exposes Items under
 * its own property name for binding.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Roster.Models.Personal;
using Loop.Core.Roster.Services;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.UserProfile
{
    /// <summary>
    /// A list from the private part of the user's roster details (postings, skills, work
    /// contracts) at the selected organisation, loaded when the screen opens and on refresh.
    /// </summary>
    public abstract class BasePrivateSectionViewModel<T> : BaseCollectionViewModel
    {
        protected BasePrivateSectionViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            ICustomerService customerService,
            IUserRosterService userRosterService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            CustomerService = customerService;
            UserRosterService = userRosterService;
        }

        protected ICustomerService CustomerService { get; }

        protected IUserRosterService UserRosterService { get; }

        /// <summary>
        /// This is the only collection the subclasses bind to. It is replaced wholesale on each
        /// load, so a refresh never duplicates entries.
        /// </summary>
        protected ObservableRangeCollection<T> Items { get; } = new ObservableRangeCollection<T>();

        /// <summary>
        /// Base handling is not called here. Only a New navigation loads, with refresh false, so
        /// returning to the screen keeps the items already shown.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                await GetItemsAsync(false);
            }
        }

        protected override async Task GetItemsAsync(bool refresh = false)
        {
            IsBusy = true;
            var customer = await CustomerService.GetSelectedCustomerAsync();
            var items = await LoadAsync(customer, refresh);
            // Null means the load failed, and the previous items stay on screen. An empty
            // sequence, in contrast, clears the list.
            if (items != null)
            {
                Items.ReplaceRange(items);
            }

            // IsEmpty is computed from Items after the update. If a first load fails, Items stays
            // empty and IsEmpty is true. If a refresh fails after three items were shown, those
            // items stay and IsEmpty stays false.
            IsEmpty = !Items.Any();
            IsBusy = false;
        }

        /// <summary>
        /// The items at the organisation, or null when they could not be loaded.
        /// </summary>
        protected abstract Task<IEnumerable<T>> LoadAsync(Customer customer, bool refresh);

        /// <summary>
        /// The private part of the user's roster details.
        /// </summary>
        protected async Task<PrivateSectionModel> GetPrivateSectionAsync(Customer customer, bool refresh)
        {
            // This uses the same token name that the subclasses' LoadAsync uses, so one
            // cancellation covers whichever call is running.
            var details = await UserRosterService.GetUserDetailsAsync(refresh, customer, GetCancellationToken(nameof(GetItemsAsync)));
            // The result is null when the call is unsuccessful or carries no data. The callers
            // pass that null on through ?. to GetItemsAsync, which then keeps the old items.
            return details.IsSuccess ? details.Data?.PrivateSection : null;
        }
    }

    /// <summary>
    /// The user's postings, one a unit.
    /// </summary>
    public class UserProfilePostingsViewModel : BasePrivateSectionViewModel<PersonPostingPerUnit>
    {
        public UserProfilePostingsViewModel(INavigationService navigationService, ILocalizationService localizationService,
            IConnectivityService connectivityService, ICancellationTokenManager cancellationTokenManager,
            ICustomerService customerService, IUserRosterService userRosterService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager, customerService, userRosterService)
        {
        }

        /// <summary>
        /// This is the same instance as Items, typed for the view.
        /// </summary>
        public ObservableRangeCollection<PersonPostingPerUnit> PersonPostings => Items;

        protected override async Task<IEnumerable<PersonPostingPerUnit>> LoadAsync(Customer customer, bool refresh)
        {
            // Postings come from their own service call rather than from the private section of
            // the user details.
            var postings = await UserRosterService.GetPostingsAsync(refresh, customer, GetCancellationToken(nameof(GetItemsAsync)));
            return postings.IsSuccess ? postings.Data : null;
        }
    }

    /// <summary>
    /// The user's skills.
    /// </summary>
    public class UserProfileSkillsViewModel : BasePrivateSectionViewModel<PersonSkillsModel>
    {
        public UserProfileSkillsViewModel(INavigationService navigationService, ILocalizationService localizationService,
            IConnectivityService connectivityService, ICancellationTokenManager cancellationTokenManager,
            ICustomerService customerService, IUserRosterService userRosterService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager, customerService, userRosterService)
        {
        }

        public ObservableRangeCollection<PersonSkillsModel> Skills => Items;

        protected override async Task<IEnumerable<PersonSkillsModel>> LoadAsync(Customer customer, bool refresh)
        {
            // If no private section came back, ?. turns the result into null, and GetItemsAsync
            // treats that as a failed load.
            return (await GetPrivateSectionAsync(customer, refresh))?.PersonSkills;
        }
    }

    /// <summary>
    /// The user's work contracts.
    /// </summary>
    public class UserProfileWorkContractsViewModel : BasePrivateSectionViewModel<WorkContractsModel>
    {
        public UserProfileWorkContractsViewModel(INavigationService navigationService, ILocalizationService localizationService,
            IConnectivityService connectivityService, ICancellationTokenManager cancellationTokenManager,
            ICustomerService customerService, IUserRosterService userRosterService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager, customerService, userRosterService)
        {
        }

        public ObservableRangeCollection<WorkContractsModel> WorkContracts => Items;

        protected override async Task<IEnumerable<WorkContractsModel>> LoadAsync(Customer customer, bool refresh)
        {
            // As with skills, a missing private section or a null list yields null, and the old
            // items are kept.
            return (await GetPrivateSectionAsync(customer, refresh))?.WorkContracts;
        }
    }
}
