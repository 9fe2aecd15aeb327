/*
 * Builds the signed-in user's profile summary for the main menu. The admin flags come from the
 * selected customer. The menu item type and SingleCustomerId come from those of the user's
 * customers marked as moderator. Name, id and image come from the user context.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Common.Enums;
using Loop.Core.Customers;
using Loop.Core.Users;

namespace Loop.Core.Social.MainMenu
{
    public class AdminInfoProvider : IAdminInfoProvider
    {
        private readonly IUserContext _userContext;
        private readonly ICustomerService _customerService;

        public AdminInfoProvider(IUserContext userContext, ICustomerService customerService)
        {
            _userContext = userContext;
            _customerService = customerService;
        }

        public async Task<UserProfileSummary> ProvideAsync(CancellationToken? cancellationToken = null)
        {
            // A null customer list is treated as empty, which gives MainMenuItemType NotSet and
            // SingleCustomerId -1.
            IEnumerable<Customer> customers = (await _customerService.GetUserCustomersAsync(cancellationToken))?.ToList() ?? new List<Customer>();
            Customer selectedCustomer = await _customerService.GetSelectedCustomerAsync();
            var adminCustomers = customers.Select(c => c).Where(c => c.IsModerator).ToList();


            MainMenuItemType mainMenuItemType = MainMenuItemType.NotSet;

            // Zero moderator customers keeps NotSet, one gives SingleCustomerAdmin, and two or
            // more give MultipleCustomerAdmin. For example, moderator customers with ids 7 and 9
            // give MultipleCustomerAdmin with SingleCustomerId 7, the first in list order.
            if (adminCustomers.Count == 1)
            {
                mainMenuItemType = MainMenuItemType.SingleCustomerAdmin;
            }
            else if(adminCustomers.Count > 1)
            {
                mainMenuItemType = MainMenuItemType.MultipleCustomerAdmin;
            }

            // With no selected customer, every admin flag is false.
            return new UserProfileSummary()
            {
                IsPremiumAdmin = selectedCustomer?.IsPremiumAdmin ?? false,
                IsOrganisationPageAdmin = selectedCustomer?.IsOrganisationPageAdmin??false,
                IsModerator = selectedCustomer?.IsModerator ?? false,
                MainMenuItemType = mainMenuItemType,
                SingleCustomerId = adminCustomers.FirstOrDefault()?.Id ?? -1, //-1 value will be used to default to 'My Profile' route on Iphone app when there is no SingleCustomerId set.
                Name = _userContext.DisplayName,
                Id = _userContext.Id,
                ImageUrl = _userContext.ImageUrl,
            };
        }
    }

}
